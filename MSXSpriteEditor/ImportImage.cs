/*
 * Renders a picture from the clipboard, or from a file the user picks, onto a fixed 256×192 bitmap
 * at a user-moved offset, and lists each distinct colour in the result beside its nearest MSX
 * colour. Each file choice or arrow click calls GetClipBoardImage, which redraws CurrentImage,
 * rebuilds the colour list through UpdateColours and repaints the preview. The hatched background
 * is drawn except when TransparentImage is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using MSXControls;
using MSXData;

namespace MSXSpriteEditor
{
  public partial class ImportImage : Form
  {
    /// <summary>
    /// The last rendered 256×192 bitmap; it stays null until an image is found, and it is disposed
    /// and replaced on every render.
    /// </summary>
    public Bitmap CurrentImage { get; set; }

    /// <summary>
    /// Pixel position of the picture's top-left corner in CurrentImage; the arrow buttons change it
    /// by one per click with no bounds, so it can go negative and push the picture partly off the
    /// bitmap.
    /// </summary>
    public int XOffset { get; set; }

    public int YOffset { get; set; }

    // The picture chosen with Select File, drawn in place of the clipboard's once chosen
    private Image _picture;

    /// <summary>
    /// Each read renders again from the clipboard (or the chosen file) without the hatch and
    /// replaces CurrentImage, so the preview and colour list change to match.
    /// </summary>
    public Bitmap TransparentImage
    {
      get
      {
        GetClipBoardImage(true);
        return CurrentImage;
      }
    }

    public ImportImage()
    {
      InitializeComponent();
      XOffset = YOffset = 0;
      // Without a clipboard image the form opens with CurrentImage null, and the preview paints
      // nothing until a file is chosen.
      if (Clipboard.ContainsImage())
      {
        GetClipBoardImage(false);
      }
    }

    /// <summary>
    /// Does nothing when no file has been chosen and the clipboard holds no image, leaving
    /// CurrentImage and the colour list as they were.
    /// </summary>
    private void GetClipBoardImage(bool transparent)
    {
      var img = _picture ?? Clipboard.GetImage();
      if (img != null)
      {
        CurrentImage?.Dispose();
        using (var g = Graphics.FromImage(CurrentImage = new Bitmap(256, 192, PixelFormat.Format32bppRgb)))
        {
          Brush b = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(0xFF, Color.White));
          // Draw a checkboard pattern
          if(!transparent)
          {
            g.FillRectangle(b, new Rectangle(0, 0, 256, 192));
          }
          b.Dispose();

          b = new SolidBrush(Color.Transparent);
          g.FillRectangle(b, new Rectangle(0, 0, 256, 192));
          b.Dispose();
          g.DrawImage(img, XOffset, YOffset);

        }
        // The clipboard hands out a new image each time; the chosen file's picture is kept.
        if (img != _picture)
          img.Dispose();
        UpdateColours();

        pbPreview.Invalidate();
      }
    }

    /// <summary>
    /// Scans all 49,152 pixels of the 256×192 bitmap and keeps the first occurrence of each colour,
    /// in row order from the top-left. The linear Any check makes the cost grow with the number of
    /// distinct colours. With the hatch drawn, its black and white enter the list wherever the
    /// picture leaves them showing.
    /// </summary>
    private void UpdateColours()
    {
      var colours = new List<ColourList>();
      for (var y = 0; y < CurrentImage.Height; y++)
      {
        for (var x = 0; x < CurrentImage.Width; x++)
        {
          var pixel = CurrentImage.GetPixel(x, y);
          if (colours.Any(cc => cc.OriginalColor == pixel)) continue;

          colours.Add(new ColourList { OriginalColor = pixel, MSXColour = MSXColour.NearestColour(pixel) });
        }
      }
      lbColours.Items.Clear();
      foreach (var cl in colours)
      {
        lbColours.Items.Add(cl);
      }
    }

    private void bSelectFile_Click(object sender, EventArgs e)
    {
      using (var ofd = new OpenFileDialog { Filter = "Image Files (*.png;*.bmp;*.gif;*.jpg)|*.png;*.bmp;*.gif;*.jpg;*.jpeg" })
      {
        if (ofd.ShowDialog() == DialogResult.OK)
        {
          tbFilename.Text = ofd.FileName;
          // A copy takes the screen's resolution, so the picture is drawn pixel for pixel whatever
          // resolution the file names, and the file is not kept open.
          using (var file = Image.FromFile(ofd.FileName))
            _picture = new Bitmap(file);
          // Once a file is chosen, _picture is drawn instead of the clipboard's image on every
          // later render.
          GetClipBoardImage(false);
        }
      }
    }

    private void pbPreview_Paint(object sender, PaintEventArgs e)
    {
      if (CurrentImage != null)
      {
        e.Graphics.DrawImage(CurrentImage, new PointF(0, 0));
      }
    }

    private void lbColours_DrawItem(object sender, DrawItemEventArgs e)
    {
      // Index is -1 when there is no item to draw.
      if (e.Index == -1) return;

      var itm = (ColourList)lbColours.Items[e.Index];
      Brush b = new SolidBrush(itm.OriginalColor);
      // The row is split in two: for a 150-pixel-wide row, the left 75 pixels show the source
      // colour and the right 75 show the mapped MSX colour.
      var r = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width / 2, e.Bounds.Height);
      e.Graphics.FillRectangle(b, r);
      b.Dispose();
      r = new Rectangle(e.Bounds.X + e.Bounds.Width / 2, e.Bounds.Y, e.Bounds.Width / 2, e.Bounds.Height);
      b = new SolidBrush(itm.MSXColour.Colour);
      // The MSX transparent colour is shown as the same hatch used behind the preview, not as a
      // solid fill.
      if (itm.MSXColour.Name == MSXColour.ColourName.Transparent)
      {
        b.Dispose();
        b = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(0xFF, Color.White));
      }
      e.Graphics.FillRectangle(b,r);
      b.Dispose();
      if (lbColours.SelectedIndex == e.Index)
      {
        e.DrawFocusRectangle();
      }
    }

    private void ImportImage_Load(object sender, EventArgs e)
    {

    }

    private void bMoveUp_Click(object sender, EventArgs e)
    {
      YOffset--;
      GetClipBoardImage(false);
    }

    private void bMoveDown_Click(object sender, EventArgs e)
    {
      YOffset++;
      GetClipBoardImage(false);
    }

    private void bMoveLeft_Click(object sender, EventArgs e)
    {
      XOffset--;
      GetClipBoardImage(false);
    }

    private void bMoveRight_Click(object sender, EventArgs e)
    {
      XOffset++;
      GetClipBoardImage(false);
    }

    private void bCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// CurrentImage is left as rendered, with the hatch; reading TransparentImage afterwards
    /// renders it again without the hatch.
    /// </summary>
    private void bImportImage_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      Close();
    }
  }
}
