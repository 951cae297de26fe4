using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MSXData;
using MSXControls;

namespace MSXSpriteEditor
{
    // Work in progress: these members move into EditSprite.cs once they are written.
    public partial class EditSprite
    {
        // The layout cell under the mouse, or -1, -1 when it is outside the cells
        Point _screenCell = new Point(-1, -1);

        /// <summary>
        /// The layout selected in lbScreenLayouts, or null when none is.
        /// </summary>
        private ScreenLayout CurrentScreenLayout
        {
            get { return lbScreenLayouts.SelectedIndex < 0 ? null : ScreenLayouts[lbScreenLayouts.SelectedIndex]; }
        }

        /// <summary>
        /// Fills the layout list and the three tileset-block lists, keeps the selected layout where
        /// it can and repaints.
        /// </summary>
        private void UpdateScreenLayout()
        {
            int selected = lbScreenLayouts.SelectedIndex;

            lbScreenLayouts.Items.Clear();
            foreach (ScreenLayout layout in ScreenLayouts)
                lbScreenLayouts.Items.Add(layout.Name);

            foreach (ComboBox block in new[] { cbTilesetBlock0, cbTilesetBlock1, cbTilesetBlock2 })
            {
                block.Items.Clear();
                foreach (Tileset ts in Tilesets)
                    block.Items.Add(ts.Name);
            }

            // With no layouts left the list selects nothing, so the name and Del are cleared here.
            if (ScreenLayouts.Count > 0)
                lbScreenLayouts.SelectedIndex = Math.Min(Math.Max(selected, 0), ScreenLayouts.Count - 1);
            else
                lbScreenLayouts_SelectedIndexChanged(lbScreenLayouts, EventArgs.Empty);

            pbScreenLayout.Invalidate();
        }

        /// <summary>
        /// Draws the selected layout with cells of cellDim pixels, each 8-row band from the tileset
        /// it names. Empty cells are left white, and only tiles inside clip are drawn.
        /// </summary>
        private void DrawScreenLayout(Graphics g, Rectangle clip, int cellDim)
        {
            ScreenLayout layout = CurrentScreenLayout;
            // Each 8x8 tile is stretched to the cell without smoothing between its pixels.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.FillRectangle(Brushes.White, 0, 0, 32 * cellDim, 24 * cellDim);

            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    Rectangle cell = new Rectangle(x * cellDim, y * cellDim, cellDim, cellDim);
                    if (layout.Data[x, y] != -1 && clip.IntersectsWith(cell))
                        g.DrawImage(Tilesets[layout.Tileset[y / 8]].Tiles[layout.Data[x, y]].Draw(1), cell);
                }
            }
        }

        private void pbScreenLayout_Paint(object sender, PaintEventArgs e)
        {
            ScreenLayout layout = CurrentScreenLayout;
            if (layout == null)
                return;

            // 640 / 32 gives 20-pixel cells.
            int cellDim = pbScreenLayout.Width / 32;
            DrawScreenLayout(e.Graphics, e.ClipRectangle, cellDim);

            // Empty cells are always outlined, and every cell when the grid is on.
            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    if (layout.Data[x, y] == -1 || cbDisplayScreenLayoutGrid.Checked)
                        e.Graphics.DrawRectangle(Pens.LightGray, x * cellDim, y * cellDim, cellDim - 1, cellDim - 1);
                }
            }
        }

        /// <summary>
        /// The cell under a point of pbScreenLayout, or -1, -1 outside the cells or with no layout
        /// selected.
        /// </summary>
        private Point ScreenLayoutCell(int x, int y)
        {
            int cellDim = pbScreenLayout.Width / 32;
            // Division rounds toward zero, so the raw coordinates are tested for the left and top.
            if (CurrentScreenLayout == null || x < 0 || y < 0 || x / cellDim > 31 || y / cellDim > 23)
                return new Point(-1, -1);
            return new Point(x / cellDim, y / cellDim);
        }

        /// <summary>
        /// The left button places the tile selected in lvCurrentCharacterSet and the right button
        /// empties the cell.
        /// </summary>
        private void pbScreenLayout_MouseDown(object sender, MouseEventArgs e)
        {
            Point cell = ScreenLayoutCell(e.X, e.Y);
            if (cell.X < 0)
                return;

            if (e.Button == MouseButtons.Left && lvCurrentCharacterSet.SelectedIndices.Count > 0)
                CurrentScreenLayout.Data[cell.X, cell.Y] = (short)lvCurrentCharacterSet.SelectedIndices[0];
            else if (e.Button == MouseButtons.Right)
                CurrentScreenLayout.Data[cell.X, cell.Y] = -1;
            else
                return;

            int cellDim = pbScreenLayout.Width / 32;
            pbScreenLayout.Invalidate(new Rectangle(cell.X * cellDim, cell.Y * cellDim, cellDim, cellDim));
        }

        private void pbScreenLayout_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with either button places or empties each cell passed, as a click does.
            pbScreenLayout_MouseDown(sender, e);

            _screenCell = ScreenLayoutCell(e.X, e.Y);
            lCurrentScreenTile.Text = (_screenCell.X < 0 || CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y] == -1) ?
                "" : CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y].ToString();
            pbTilePreview.Invalidate();
        }

        private void pbTilePreview_Paint(object sender, PaintEventArgs e)
        {
            if (_screenCell.X < 0 || CurrentScreenLayout == null)
                return;

            short tile = CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y];
            if (tile != -1)
                e.Graphics.DrawImage(Tilesets[CurrentScreenLayout.Tileset[_screenCell.Y / 8]].Tiles[tile].Draw((short)(pbTilePreview.Width / 8)), 0, 0);
        }

        private void lvCurrentCharacterSet_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            CurrentCharset_DrawItem(sender, e);
        }

        private void lbScreenLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScreenLayout layout = CurrentScreenLayout;
            bDelScreenLayout.Enabled = layout != null;
            if (layout == null)
            {
                tbScreenLayoutName.Text = "";
                return;
            }

            tbScreenLayoutName.Text = layout.Name;
            cbTilesetBlock0.SelectedIndex = layout.Tileset[0];
            cbTilesetBlock1.SelectedIndex = layout.Tileset[1];
            cbTilesetBlock2.SelectedIndex = layout.Tileset[2];
            pbScreenLayout.Invalidate();
        }

        /// <summary>
        /// The name comparison stops recursion: renaming the list item may select it again, which
        /// sets the text once more.
        /// </summary>
        private void tbScreenLayoutName_TextChanged(object sender, EventArgs e)
        {
            ScreenLayout layout = CurrentScreenLayout;
            if (layout == null || layout.Name == tbScreenLayoutName.Text)
                return;

            layout.Name = tbScreenLayoutName.Text;
            lbScreenLayouts.Items[lbScreenLayouts.SelectedIndex] = layout.Name;
        }

        private void bAddScreenLayout_Click(object sender, EventArgs e)
        {
            ScreenLayouts.Add(new ScreenLayout { Name = $"screen_{ScreenLayouts.Count + 1}" });
            UpdateScreenLayout();
            lbScreenLayouts.SelectedIndex = ScreenLayouts.Count - 1;
        }

        private void bDelScreenLayout_Click(object sender, EventArgs e)
        {
            ScreenLayout layout = CurrentScreenLayout;
            if (layout == null ||
                MessageBox.Show($"Delete the screen layout {layout.Name}?  Are you sure?", "Delete screen layout", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            ScreenLayouts.Remove(layout);
            UpdateScreenLayout();
        }

        /// <summary>
        /// Points one 8-row band of the selected layout at the tileset chosen in its list.
        /// </summary>
        private void SetTilesetBlock(int block, ComboBox list)
        {
            if (CurrentScreenLayout == null || list.SelectedIndex < 0)
                return;

            CurrentScreenLayout.Tileset[block] = list.SelectedIndex;
            pbScreenLayout.Invalidate();
        }

        private void cbTilesetBlock0_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTilesetBlock(0, cbTilesetBlock0);
        }

        private void cbTilesetBlock1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTilesetBlock(1, cbTilesetBlock1);
        }

        private void cbTilesetBlock2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTilesetBlock(2, cbTilesetBlock2);
        }

        private void cbDisplayScreenLayoutGrid_CheckedChanged(object sender, EventArgs e)
        {
            pbScreenLayout.Invalidate();
        }

        /// <summary>
        /// Moves the whole selected layout dx, dy cells; the cells left behind become empty.
        /// </summary>
        private void MoveScreenLayout(int dx, int dy)
        {
            ScreenLayout layout = CurrentScreenLayout;
            if (layout == null)
                return;

            short[,] old = (short[,])layout.Data.Clone();
            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    int fromX = x - dx, fromY = y - dy;
                    layout.Data[x, y] = (fromX < 0 || fromX > 31 || fromY < 0 || fromY > 23) ? (short)-1 : old[fromX, fromY];
                }
            }
            pbScreenLayout.Invalidate();
        }

        private void bMoveScreenUp_Click(object sender, EventArgs e)
        {
            MoveScreenLayout(0, -1);
        }

        private void bMoveScreenDown_Click(object sender, EventArgs e)
        {
            MoveScreenLayout(0, 1);
        }

        private void bMoveScreenLeft_Click(object sender, EventArgs e)
        {
            MoveScreenLayout(-1, 0);
        }

        private void bMoveScreenRight_Click(object sender, EventArgs e)
        {
            MoveScreenLayout(1, 0);
        }

        private void bScreenLayoutImport_Click(object sender, EventArgs e)
        {
            if (CurrentScreenLayout == null)
                return;

            if (!Clipboard.ContainsText() || !CurrentScreenLayout.ImportFromText(Clipboard.GetText()))
                MessageBox.Show("The clipboard text could not be read as a screen layout!");
            pbScreenLayout.Invalidate();
        }

        /// <summary>
        /// The full-screen editor changes the layout and its tiles in place, so both views are
        /// repainted after it closes.
        /// </summary>
        private void bFullScreenEditor_Click(object sender, EventArgs e)
        {
            if (CurrentScreenLayout == null)
                return;

            EditScreen editor = new EditScreen { Layout = CurrentScreenLayout, Parent = this };
            editor.ShowDialog();
            pbScreenLayout.Invalidate();
            lvCurrentCharacterSet.Invalidate();
        }

        /// <summary>
        /// Saves the selected layout as a 256x192 PNG, one screen pixel to one picture pixel.
        /// </summary>
        private void exportScreenShot_Click(object sender, EventArgs e)
        {
            if (CurrentScreenLayout == null)
                return;

            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "PNG Image (*.png)|*.png"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (Bitmap shot = new Bitmap(256, 192))
                {
                    using (Graphics g = Graphics.FromImage(shot))
                        DrawScreenLayout(g, new Rectangle(0, 0, 256, 192), 8);
                    shot.Save(dialog.FileName, ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Replaces the project with the file's sprites, tilesets and layouts, or adds them to it,
        /// the layouts then pointing at the added tilesets.
        /// </summary>
        private void ImportICVGMFile_Click(object sender, EventArgs e)
        {
            ImportICVGMFile dialog = new ImportICVGMFile();
            if (dialog.ShowDialog() != DialogResult.OK || dialog.Input == null)
                return;

            int firstTileset = Tilesets.Count;
            if (!dialog.AddToCurrentProject)
            {
                // A new project, as Init starts one, with the file's sprites in place of the blank
                // one when it has any.
                _spriteSets.Clear();
                _spriteSets.Add(new SpriteSet());
                if (dialog.Input.SpriteDefinitions.Count > 0)
                    _spriteSets[0].Sprites.Clear();
                CurrentSpriteSet = 0;
                _spriteChanges.Clear();
                undoToolStripMenuItem.Enabled = false;
                Tilesets.Clear();
                ScreenLayouts.Clear();
                _filename = "";
                firstTileset = 0;
            }

            _spriteSets[CurrentSpriteSet].Sprites.AddRange(dialog.Input.SpriteDefinitions);
            Tilesets.AddRange(dialog.Input.Tilesets);
            foreach (ScreenLayout layout in dialog.Input.ScreenLayouts)
            {
                for (int i = 0; i < 3; i++)
                    layout.Tileset[i] += firstTileset;
                ScreenLayouts.Add(layout);
            }

            UpdateSpriteList();
            RefreshEverything(true);
        }
    }
}
