/*
 * Lets the user choose to paste pattern data, colour data or both, starting from the option passed
 * in and storing the choice in Selection when Paste is clicked.
 */
using System.Windows.Forms;

namespace MSXSpriteEditor
{
  public partial class PastePrompt : Form
  {
    /// <summary>
    /// Set only by the Paste button; Cancel leaves it at its default value.
    /// </summary>
    public PasteOptions Selection;

    public PastePrompt(PasteOptions pasteOptions)
    {
      InitializeComponent();
      // All three are cleared first, so a value other than the three handled below leaves none
      // checked, and Paste then returns ColourDataOnly.
      rbBoth.Checked = rbPatternData.Checked = rbColourData.Checked = false;
      switch (pasteOptions)
      {
        case PasteOptions.Both:
          rbBoth.Checked = true;
          break;
        case PasteOptions.PatternDataOnly:
          rbPatternData.Checked = true;
          break;
        case PasteOptions.ColourDataOnly:
          rbColourData.Checked = true;
          break;
      }
    }

    private void bPaste_Click(object sender, System.EventArgs e)
    {
      if (rbBoth.Checked)
      {
        Selection = PasteOptions.Both;
      }
      else if (rbPatternData.Checked)
      {
        Selection = PasteOptions.PatternDataOnly;
      }
      else
      {
        Selection = PasteOptions.ColourDataOnly;
      }
      this.DialogResult = DialogResult.OK;
      Close();
    }
  }
}
