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
      using (var ofd = new OpenFileDialog { Filter = "ICVGM File (*.dat)|*.dat" })
      {
        if(ofd.ShowDialog() == DialogResult.OK)
        {
          InputFilename.Text = ofd.FileName;
          // Input and the details are cleared on every file choice, so a file that fails to load
          // leaves nothing of the last one to import; Input is set once the file has loaded.
          Input = null;
          FileDetails.Text = "";
          var input = new FileFormat.ICVGM();
          if(input.Load(ofd.FileName))
          {
            Input = input;
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("Sprites imported: {0}", Input.SpriteDefinitions.Count));
            sb.AppendLine(string.Format("Tilesets imported: {0}", Input.Tilesets.Count));
            sb.AppendLine(string.Format("Screen Layouts imported: {0}", Input.ScreenLayouts.Count));
            FileDetails.Text = sb.ToString();
          }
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
