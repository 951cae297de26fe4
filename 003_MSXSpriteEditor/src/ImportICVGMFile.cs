using System;
using System.Text;
using System.Windows.Forms;
using MSXData;
using FileFormat = MSXData.FileFormat;

namespace MSXSpriteEditor
{
  public partial class ImportICVGMFile : Form
  {
    public bool AddToCurrentProject { get; set; }

    public FileFormat.ICVGM Input { get; set; }

    public ImportICVGMFile()
    {
      InitializeComponent();
    }

    private void SelectFile_Click(object sender, EventArgs e)
    {
      var ofd = new OpenFileDialog { Filter = "ICVGM File (*.dat)|*.dat" };
      if(ofd.ShowDialog() == DialogResult.OK)
      {
        InputFilename.Text = ofd.FileName;
        // A new ICVGM is created on every file choice, so Input always holds the last chosen file,
        // even when Load returns false and the details text is left as it was.
        Input = new FileFormat.ICVGM();
        if(Input.Load(ofd.FileName))
        {
          var sb = new StringBuilder();
          sb.AppendLine(string.Format("Sprites imported: {0}", Input.SpriteDefinitions.Count));
          sb.AppendLine(string.Format("Tilesets imported: {0}", Input.Tilesets.Count));
          sb.AppendLine(string.Format("Screen Layouts imported: {0}", Input.ScreenLayouts.Count));
          FileDetails.Text = sb.ToString();
        }
      }
    }

    private void bCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void bImport_Click(object sender, EventArgs e)
    {
      // The checkbox is read only here, so Cancel closes without touching AddToCurrentProject.
      AddToCurrentProject = cbAddToCurrentProject.Checked;
      this.DialogResult = DialogResult.OK;
      Close();
    }
  }
}
