/*
 * Edits a 32 by 24 grid of 8 by 8 tile cells, where each cell holds a tile index or -1 for empty,
 * and each band of eight rows takes its tiles from its own tileset. Mouse down and drag set or
 * clear single pixels in the tile under the cursor, giving an empty cell the first free tile of
 * its band. Edits change the shared tile itself, so every cell that uses it changes too. Mouse
 * move records the cursor for the zoom box, which draws the 3 by 3 cells around it and frames the
 * current pixel. ScreenLayout and Editor must be set before the form first paints.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MSXSpriteEditor
{
    public partial class EditScreen : Form
    {
        /// <summary>
        /// Data is indexed [column, row]; Tileset holds three tileset ids, one each for rows 0-7,
        /// 8-15 and 16-23.
        /// </summary>
        public MSXData.ScreenLayout ScreenLayout { get; set; }
        /// <summary>
        /// Supplies the Tilesets list that the ids in ScreenLayout.Tileset index into.
        /// </summary>
        public EditSprite Editor { get; set; }

        /// <summary>
        /// Screen pixel (0-255, 0-191) painted by the last mouse event, or -1 when none; it stops
        /// repeated events on the same pixel from painting again.
        /// </summary>
        private int lastPx = -1;
        private int lastPy = -1;
        /// <summary>
        /// Last cursor position in picture box pixels while inside the grid, or -1 when outside;
        /// only the zoom paint reads it.
        /// </summary>
        private int lastX = -1;
        private int lastY = -1;

        public EditScreen()
        {
            InitializeComponent();
        }

        private void pbScreen_Paint(object sender, PaintEventArgs e)
        {
            // With a width of 512 a cell is 16 pixels, so tiles are drawn at scale 2, and 24 rows
            // fill 384 of the 406 pixel height.
            short cellDim = (short)(pbScreen.Width / 32);
            Pen pen = Pens.LightGray;
            SolidBrush sb = new SolidBrush(Color.White);

            // Starts with the top band's tileset and switches after rows 7 and 15, the same split
            // GetTileSet uses.
            int id = ScreenLayout.Tileset[0];

            for (int row = 0; row < 24; row++)
            {
                for (int col = 0; col < 32; col++)
                {
                    e.Graphics.FillRectangle(sb, col * cellDim, row * cellDim, cellDim - 1, cellDim - 1);
                    // Only cells inside the clip rectangle draw their tile image, so single-cell
                    // invalidations stay cheap.
                    if (ScreenLayout.Data[col, row] == -1)
                    {
                        e.Graphics.DrawRectangle(pen, col * cellDim, row * cellDim, cellDim - 1, cellDim - 1);
                    }
                    else if(e.ClipRectangle.IntersectsWith(
                        new Rectangle(col*cellDim, row*cellDim, cellDim, cellDim)))
                    {
                        Bitmap img = Editor.Tilesets[id].Tiles[ScreenLayout.Data[col, row]].Draw((short)(cellDim / 8));
                        e.Graphics.DrawImage(img, new Point(col * cellDim, row * cellDim));
                        img.Dispose();
                    }
                    
                    if (cbDisplayScreenLayoutGrid.Checked)
                        e.Graphics.DrawRectangle(pen, col*cellDim, row*cellDim, cellDim-1, cellDim-1);
                }

                if(row == 7)
                {
                    id = ScreenLayout.Tileset[1];
                }
                else if(row == 15)
                {
                    id = ScreenLayout.Tileset[2];
                }
            }
            sb.Dispose();
        }

        private void pbScreen_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseMove also calls this handler, so the check covers drags as well as clicks.
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
                return;

            // ok, work ou which cell, then which pixel within the cell were pressed
            int cellDim = pbScreen.Width / 32;
            int cx = e.X / cellDim;
            int cy = e.Y / cellDim;

            // Pixel within the cell, 0 to 7; for example e.X = 37 with 16-pixel cells gives cx =
            // 2, 37 % 16 = 5 and 5 * 8 / 16 = 2.
            int px = (e.X % cellDim) * 8 / cellDim;
            int py = (e.Y % cellDim) * 8 / cellDim;

            // A negative e.X still gives cx = 0 because integer division truncates toward zero, so
            // the raw coordinates are checked as well.
            if (e.X < 0 || e.Y < 0 || cx < 0 || cx > 31 || cy < 0 || cy > 23)
                return;

            // grab the tileset
            MSXData.Tileset ts = Editor.Tilesets[GetTileSet(cy)];

            // If the band's tileset has no free tile, the click on an empty cell does nothing.
            short tileid = ScreenLayout.Data[cx, cy];
            if (tileid == -1)
            {
                tileid = ts.FindEmptyTile();
                if (tileid == -1)
                    return;
                ScreenLayout.Data[cx, cy] = tileid;
            }

            MSXData.Tileset.Tile tile = ts.Tiles[tileid];

            // mark the pixel
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Repeated events on the same screen pixel are skipped until the button is
                    // released.
                    if (cx * 8 + px != lastPx || cy * 8 + py != lastPy)
                    {
                        // The column is passed as 7 - px, so the leftmost pixel is given as index
                        // 7; both palette colours are then set for the whole row py of the tile.
                        tile.Set(7 - px, py);
                        tile.SetForeColour((short)py, palPaletteForeground.SelectedColour);
                        tile.SetBackColour((short)py, palPaletteBackground.SelectedColour);
                    }
                    break;
                case MouseButtons.Right:
                    if (cx * 8 + px != lastPx || cy * 8 + py != lastPy)
                    {
                        // Clearing a pixel still overwrites the row's foreground and background
                        // colours with the current palette choices.
                        tile.Reset(7 - px, py);
                        tile.SetForeColour((short)py, palPaletteForeground.SelectedColour);
                        tile.SetBackColour((short)py, palPaletteBackground.SelectedColour);
                    }
                    break;
            }

            pbScreen.Invalidate(new Rectangle(cx * cellDim, cy * cellDim, cellDim, cellDim));

            // Stored as an absolute screen pixel, so the same px, py in a different cell still
            // counts as new.
            lastPx = cx * 8 + px;
            lastPy = cy * 8 + py;

        }

        /// <summary>
        /// Any mouse button release clears the repeat guard.
        /// </summary>
        private void pbScreen_MouseUp(object sender, MouseEventArgs e)
        {
            // The next click paints even on the pixel this one did.
            lastPx = -1;
            lastPy = -1;
        }

        private void pbScreen_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with a button held paints through the same path as a click.
            if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                pbScreen_MouseDown(sender, e);
            }

            int cellDim = pbScreen.Width / 32;
            int cx = e.X / cellDim;
            int cy = e.Y / cellDim;

            // Outside the grid the position is cleared, so the zoom box shows an empty frame.
            if (e.X >= 0 && e.Y >= 0 && cx < 32 && cy < 24)
            {
                lastX = e.X;
                lastY = e.Y;
            }
            else
            {
                lastX = -1;
                lastY = -1;
            }

            pbZoom.Invalidate();
        }

        /// <summary>
        /// y is a cell row; rows past 23 fall into the third band.
        /// </summary>
        private int GetTileSet(int y)
        {
            if (y < 8)
                return ScreenLayout.Tileset[0];
            if (y < 16)
                return ScreenLayout.Tileset[1];
            return ScreenLayout.Tileset[2];
        }

        private void cbDisplayScreenLayoutGrid_CheckedChanged(object sender, EventArgs e)
        {
            pbScreen.Invalidate();
        }

        private void bImportImage_Click(object sender, EventArgs e)
        {
            using (ImportImage dialog = new ImportImage())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Asked only after the import dialog returns OK; any answer but Yes leaves the
                    // layout unchanged.
                    if (MessageBox.Show("WARNING: This will erase the current screen layout?",
                            "Are you sure", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;

                    Bitmap source = dialog.TransparentImage;
                    // Scans the 256 by 192 image in 8-pixel steps, picking the tileset once per
                    // cell row.
                    for (int y = 0; y < 192; y += 8)
                    {
                        MSXData.Tileset ts = Editor.Tilesets[GetTileSet(y / 8)];
                        for (int x = 0; x < 256; x += 8)
                        {
                            MSXData.Tileset.Tile t = MSXData.Tileset.Tile.FromBitmap(source, x, y);

                            // Blank image cells are skipped, so those layout cells keep their
                            // previous contents.
                            if (t.IsBlank)
                                continue;

                            // A matching tile already in the tileset is reused instead of taking a
                            // new slot.
                            int idx = ts.Contains(t, 255);
                            if (idx != -1)
                            {
                                ScreenLayout.Data[x / 8, y / 8] = (short)idx;
                            }
                            else
                            {
                                // With no match the tile goes into the first empty slot; when the
                                // tileset is full the cell keeps its old value.
                                idx = ts.FindEmptyTile();
                                if (idx != -1)
                                {
                                    ts.Tiles[idx] = t;
                                    ScreenLayout.Data[x / 8, y / 8] = (short)idx;
                                }
                            }
                        }
                    }
                    pbScreen.Invalidate();
                }
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, and the handler only closes the form.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbZoom_Paint(object sender, PaintEventArgs e)
        {
            // With a 150-pixel box each of the 3 by 3 cells is 50 pixels, and tiles are drawn at
            // scale 50 / 8 = 6.
            short cellDim = (short)(pbZoom.Width);
            int tileDim = cellDim / 3;
            Pen pen = Pens.LightGray;
            SolidBrush sb = new SolidBrush(Color.White);

            e.Graphics.FillRectangle(sb, 0, 0, cellDim - 1, cellDim - 1);
            sb.Dispose();
            if (lastX == -1 || lastY == -1)
            {
                e.Graphics.DrawRectangle(pen, 0, 0, cellDim - 1, cellDim - 1);
                return;
            }

            // ok, work ou which cell, then which pixel within the cell were pressed
            int myCellDim = pbScreen.Width / 32;
            int lastCx = lastX / myCellDim;
            int lastCy = lastY / myCellDim;

            int cx = 0;
            int cy = 0;
            // Offsets cx and cy advance even for neighbours off the grid, so the cursor's cell
            // always stays in the middle.
            for(int j=lastCy-1; j <= lastCy+1; j++)
            {
                cx = 0;
                for (int i=lastCx -1; i <= lastCx + 1; i++)
                {
                    // draw tile ji
                    if(i >= 0 && i < 32 && j >= 0 && j < 24)
                    {
                        short id = ScreenLayout.Data[i, j];
                        if (id == -1)
                        {
                            e.Graphics.DrawRectangle(pen, cx, cy, tileDim-1, tileDim-1);
                        }
                        else if (e.ClipRectangle.IntersectsWith(
                        new Rectangle(cx, cy, tileDim, tileDim)))
                        {
                            Bitmap img = Editor.Tilesets[GetTileSet(j)].Tiles[id].Draw((short)(tileDim / 8));
                            e.Graphics.DrawImage(img, new Point(cx, cy));
                            img.Dispose();
                        }
                    }

                    cx += tileDim;
                }
                cy += tileDim;
            }

            // Same pixel-within-cell arithmetic as the mouse handlers, using the main grid's cell
            // size.
            int px = lastX % myCellDim * 8 / myCellDim;
            int py = lastY % myCellDim * 8 / myCellDim;

            if (px < 0 || py < 0)
                return;

            short prevId = ScreenLayout.Data[lastCx, lastCy];
            Color hlColour = Color.Goldenrod;
            // The centre cell starts at tileDim; for example px = 3 gives 50 + 3 * 6 = 68.
            int tx = tileDim + px * (tileDim/8);
            int ty = tileDim + py * (tileDim/8);

            // The frame takes the inverse of the pixel's shown colour, foreground if the bit is
            // set and background otherwise; an empty cell keeps goldenrod.
            if(prevId != -1)
            {
                MSXData.Tileset.Tile tile = Editor.Tilesets[GetTileSet(lastCy)].Tiles[prevId];
                MSXData.Tileset.ColourRow cr = tile.ColourData[py];
                MSXControls.MSXColour col = (MSXControls.MSXColour)MSXControls.MSXColour.MSX1Palette[cr.Foreground];
                if (!tile.IsSet(7 - px, py))
                {
                    col = (MSXControls.MSXColour)MSXControls.MSXColour.MSX1Palette[cr.Background];
                }
                hlColour = Color.FromArgb(
                    255 - col.Red,
                    255 - col.Green,
                    255 - col.Blue);
            }

            pen = new Pen(hlColour, 2.0f);
            
            // The frame is 2 pixels wider on each side than the 6-pixel square it marks.
            e.Graphics.DrawRectangle(pen, tx -2, ty-2 , 4 + tileDim / 8, 4 + tileDim / 8);
            pen.Dispose();
        }
    }
}
