/*
 * Builds a fixed-size dialog, centred on its owner and kept off the taskbar, with a label above a
 * single OK button; Enter and Escape both press that button, which closes the form with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MSXSpriteEditor
{
  /// <summary>
  /// Shows the program's name, version and copyright as the status bar does.
  /// </summary>
  public class About : Form
  {
    public About()
    {
      Text = "About";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(360, 130);
      // UseMnemonic is off so the ampersand in the text is drawn as itself instead of underlining
      // the next letter.
      var text = new Label
      {
        Text = "MSX/Coleco Sprite & Character Set Editor\n\nVersion: 1.00.00\n(C) 2014-25 Retro Pixel Works",
        UseMnemonic = false,
        Location = new Point(12, 12),
        Size = new Size(336, 70)
      };
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 95) };
      Controls.Add(text);
      Controls.Add(ok);
      AcceptButton = CancelButton = ok;
    }
  }
}
