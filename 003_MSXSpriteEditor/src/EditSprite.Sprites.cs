using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MSXData;
using MSXControls;

namespace MSXSpriteEditor
{
    // Work in progress: these members move into EditSprite.cs once they are written.
    public partial class EditSprite
    {
        // True from a press of the left or right button on the grid until its release
        bool _drawing;
        // The frame of the animation group shown in pbAnimation
        int _animationFrame;

        /// <summary>
        /// Shows the current sprite's name and group in their boxes.
        /// </summary>
        private void InitSprite()
        {
            if (SpriteName.Text != _spriteDef.Name)
                SpriteName.Text = _spriteDef.Name;
            if (cbSpriteGroup.Text != _spriteDef.GroupName)
                cbSpriteGroup.Text = _spriteDef.GroupName;
        }

        /// <summary>
        /// Repaints the changed part of the grid (all of it for an empty rectangle), the previews
        /// and the list, shows the sprite's name and group, and refreshes the Sprite Data text.
        /// </summary>
        private void SpriteDesignChanged(Rectangle changed)
        {
            if (changed.IsEmpty)
                sprite.Invalidate();
            else
                sprite.Invalidate(changed);
            preview.Invalidate();
            pbMultiPreview.Invalidate();
            pbAnimation.Invalidate();
            InitSprite();
            UpdateSpriteList();
            UpdateGroupList();
            Hex.Lines = UpdateHexDisplay(CurrentOptions);
        }

        /// <summary>
        /// Pushes a copy of the current sprite onto the undo list.
        /// </summary>
        private void MarkChange()
        {
            SpriteDefinition copy = new SpriteDefinition(_spriteDef.SpriteSize);
            _spriteDef.CopyTo(copy);
            _spriteChanges.Push(copy);
            undoToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Gives the list one node for each sprite of the current set, titled as the sprite,
        /// selects the current sprite's node and sets the move buttons as SpriteList_AfterSelect
        /// does.
        /// </summary>
        private void UpdateSpriteList()
        {
            List<SpriteDefinition> sprites = _spriteSets[CurrentSpriteSet].Sprites;

            // Nodes added, removed or selected here must not select another sprite.
            spriteList.AfterSelect -= SpriteList_AfterSelect;
            while (spriteList.Nodes.Count > sprites.Count)
                spriteList.Nodes.RemoveAt(spriteList.Nodes.Count - 1);
            for (int i = 0; i < sprites.Count; i++)
            {
                if (i == spriteList.Nodes.Count)
                    spriteList.Nodes.Add(sprites[i].Title);
                else if (spriteList.Nodes[i].Text != sprites[i].Title)
                    spriteList.Nodes[i].Text = sprites[i].Title;
            }
            if (_currentSprite < sprites.Count)
                spriteList.SelectedNode = spriteList.Nodes[_currentSprite];
            spriteList.AfterSelect += SpriteList_AfterSelect;

            bMoveUp.Enabled = _currentSprite > 0;
            bMoveDown.Enabled = _currentSprite < sprites.Count - 1;
        }

        /// <summary>
        /// Fills both group boxes with the group names the current set's sprites use.
        /// </summary>
        private void UpdateGroupList()
        {
            string[] groups = _spriteSets[CurrentSpriteSet].Sprites.Select(s => s.GroupName).Where(g => !string.IsNullOrEmpty(g)).Distinct().ToArray();

            // Only the names that differ are removed or added, so the text being typed stays.
            foreach (ComboBox box in new[] { cbSpriteGroup, cbAnimationGroup })
            {
                foreach (string group in box.Items.Cast<string>().Except(groups).ToArray())
                    box.Items.Remove(group);
                foreach (string group in groups.Except(box.Items.Cast<string>()).ToArray())
                    box.Items.Add(group);
            }
        }

        /// <summary>
        /// The current sprite's data as Save writes it in the given options, without the label:
        /// two rows of hex for each layer in HexBlock, otherwise a comment and the values of each
        /// layer in the output language. The Options dialog's copy holds 0 values per line while
        /// it loads, and whatever is typed; 0 puts a layer on one line.
        /// </summary>
        public string[] UpdateHexDisplay(Options options)
        {
            List<string> lines = new List<string>();
            int perLine = options.OutputValuesPerLine == 0 ? 32 : options.OutputValuesPerLine;
            string comment = options.OutputLanguage == Options.OutputLanguages.C ? "//" : options.OutputLanguage == Options.OutputLanguages.CVBasic ? "'" : ";";
            string setName = _spriteSets[CurrentSpriteSet].Name;

            _spriteDef.DetermineColours();
            for (short layer = 0; layer < (_spriteDef.SingleColour ? 1 : 2); layer++)
            {
                string layerBytes = _spriteDef.GetLayerBytes(layer);
                if (options.OutputType == Options.OutputOptionTypes.HexBlock)
                {
                    lines.Add(layerBytes.Substring(0, 32));
                    lines.Add(layerBytes.Substring(32));
                    continue;
                }

                lines.Add(string.Format("{0} Sprite {1}-{2} pattern {3}", comment, setName, _spriteDef.Name, layer + 1));
                if (options.OutputLanguage == Options.OutputLanguages.C)
                    lines.Add(string.Format("const byte {0}_{1}{2}[] = {{", setName, _spriteDef.LabelName, layer == 0 ? "" : "_2"));
                for (int a = 0; a < layerBytes.Length; a += 2)
                {
                    if ((a / 2) % perLine == 0)
                    {
                        // C separates its lines with a comma and has no data command.
                        if (options.OutputLanguage == Options.OutputLanguages.C)
                        {
                            if (a > 0)
                                lines[lines.Count - 1] += ",";
                            lines.Add(" ");
                        }
                        else
                            lines.Add("   " + options.OutputCommandText + " ");
                    }
                    lines[lines.Count - 1] += options.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % perLine == 0 ? "" : ",");
                }
                if (options.OutputLanguage == Options.OutputLanguages.C)
                    lines.Add("};");
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Moves the design one cell up; the bottom row is left transparent.
        /// </summary>
        private void ShiftUp_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize - 1; y++)
                    _spriteDef.grid[x, y] = _spriteDef.grid[x, y + 1];
                _spriteDef.grid[x, _spriteDef.SpriteSize - 1] = (MSXColour)MSXColour.MSX1Palette[0];
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Moves the design one cell down; the top row is left transparent.
        /// </summary>
        private void ShiftDown_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = _spriteDef.SpriteSize - 1; y > 0; y--)
                    _spriteDef.grid[x, y] = _spriteDef.grid[x, y - 1];
                _spriteDef.grid[x, 0] = (MSXColour)MSXColour.MSX1Palette[0];
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Moves the design one cell left; the right column is left transparent.
        /// </summary>
        private void ShiftLeft_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int y = 0; y < _spriteDef.SpriteSize; y++)
            {
                for (int x = 0; x < _spriteDef.SpriteSize - 1; x++)
                    _spriteDef.grid[x, y] = _spriteDef.grid[x + 1, y];
                _spriteDef.grid[_spriteDef.SpriteSize - 1, y] = (MSXColour)MSXColour.MSX1Palette[0];
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Moves the design one cell right; the left column is left transparent.
        /// </summary>
        private void ShiftRight_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int y = 0; y < _spriteDef.SpriteSize; y++)
            {
                for (int x = _spriteDef.SpriteSize - 1; x > 0; x--)
                    _spriteDef.grid[x, y] = _spriteDef.grid[x - 1, y];
                _spriteDef.grid[0, y] = (MSXColour)MSXColour.MSX1Palette[0];
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Turns the design about its centre, clockwise for a positive angle. Each cell takes the
        /// cell that turns onto it, or transparent where that falls outside the grid.
        /// </summary>
        private void RotateSprite(double degrees)
        {
            MarkChange();
            double angle = degrees * Math.PI / 180;
            double centre = _spriteDef.SpriteSize / 2.0;
            MSXColour[,] source = (MSXColour[,])_spriteDef.grid.Clone();
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    // From the cell's centre back to the cell it came from; the rounding drops
                    // the error of Cos and Sin, which would move a centre lying on a cell edge.
                    double dx = x + 0.5 - centre, dy = y + 0.5 - centre;
                    int sx = (int)Math.Floor(Math.Round(dx * Math.Cos(angle) + dy * Math.Sin(angle) + centre, 9));
                    int sy = (int)Math.Floor(Math.Round(dy * Math.Cos(angle) - dx * Math.Sin(angle) + centre, 9));
                    if (sx >= 0 && sy >= 0 && sx < _spriteDef.SpriteSize && sy < _spriteDef.SpriteSize)
                        _spriteDef.grid[x, y] = source[sx, sy];
                    else
                        _spriteDef.grid[x, y] = (MSXColour)MSXColour.MSX1Palette[0];
                }
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void RotateRight_Click(object sender, EventArgs e)
        {
            RotateSprite(sender == rotateRight90 ? 90 : 45);
        }

        private void RotateLeft_Click(object sender, EventArgs e)
        {
            RotateSprite(sender == rotateLeft90 ? -90 : -45);
        }

        private void Hex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
                Hex.SelectAll();
        }

        /// <summary>
        /// The name comparison stops recursion, as in SpriteName_TextChanged.
        /// </summary>
        private void CbSpriteGroup_TextChanged(object sender, EventArgs e)
        {
            if (cbSpriteGroup.Text != _spriteDef.GroupName)
            {
                MarkChange();
                StoreSprite();
                SetSprite(_currentSprite);
                SpriteDesignChanged(Rectangle.Empty);
            }
        }

        /// <summary>
        /// The timing is in tenths of a second between frames; 0 stops the animation.
        /// </summary>
        private void UpAnimationTiming_ValueChanged(object sender, EventArgs e)
        {
            if (upAnimationTiming.Value > 0)
                animationTimer.Interval = (int)upAnimationTiming.Value * 100;
            animationTimer.Enabled = upAnimationTiming.Value > 0;
        }

        private void CopyOutput_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, Hex.Text);
        }

        /// <summary>
        /// Cells of the selected colour become transparent and transparent cells take that
        /// colour; cells of the other colour stay.
        /// </summary>
        private void invertSprite_Click(object sender, EventArgs e)
        {
            MarkChange();
            MSXColour colour = (MSXColour)MSXColour.MSX1Palette[colourSelection1.SelectedColour];
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    if (_spriteDef.grid[x, y] == colour)
                        _spriteDef.grid[x, y] = (MSXColour)MSXColour.MSX1Palette[0];
                    else if (_spriteDef.grid[x, y].Name == MSXColour.ColourName.Transparent)
                        _spriteDef.grid[x, y] = colour;
                }
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void prevSpriteSet_Click(object sender, EventArgs e)
        {
            if (CurrentSpriteSet <= 0)
                return;
            StoreSprite();
            SetSpriteSet(CurrentSpriteSet - 1);
        }

        private void spriteSet_TextChanged(object sender, EventArgs e)
        {
            _spriteSets[CurrentSpriteSet].Name = spriteSet.Text;
        }

        /// <summary>
        /// Next on the last set starts a new set, named by its number as new sprites are.
        /// </summary>
        private void nextSpriteSet_Click(object sender, EventArgs e)
        {
            StoreSprite();
            if (CurrentSpriteSet == _spriteSets.Count - 1)
                _spriteSets.Add(new SpriteSet { Name = $"set_{_spriteSets.Count + 1}" });
            SetSpriteSet(CurrentSpriteSet + 1);
        }

        /// <summary>
        /// Every sprite of the set at two pixels a cell, left to right in rows.
        /// </summary>
        private void pbMultiPreview_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour);
            int perRow = pbMultiPreview.Width / 32;
            List<SpriteDefinition> sprites = _spriteSets[CurrentSpriteSet].Sprites;
            for (int i = 0; i < sprites.Count; i++)
                e.Graphics.DrawImage(sprites[i].drawSprite(2), (i % perRow) * 32, (i / perRow) * 32);
        }

        private void pbMultiPreview_MouseDown(object sender, MouseEventArgs e)
        {
            int index = (e.Y / 32) * (pbMultiPreview.Width / 32) + e.X / 32;
            if (e.X < pbMultiPreview.Width / 32 * 32 && index < spriteList.Nodes.Count)
                spriteList.SelectedNode = spriteList.Nodes[index];
        }

        /// <summary>
        /// The sprites of the current set in the animation group.
        /// </summary>
        private List<SpriteDefinition> AnimationFrames()
        {
            return _spriteSets[CurrentSpriteSet].Sprites.Where(s => !string.IsNullOrEmpty(s.GroupName) && s.GroupName == cbAnimationGroup.Text).ToList();
        }

        private void PbAnimation_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour);
            List<SpriteDefinition> frames = AnimationFrames();
            if (frames.Count > 0)
                e.Graphics.DrawImage(frames[_animationFrame % frames.Count].drawSprite(5), 0, 0);
        }

        /// <summary>
        /// Shows the sprite with square cells, as large as fits, on the background colour.
        /// </summary>
        private void preview_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour);
            short size = (short)(Math.Min(preview.Width, preview.Height) / _spriteDef.SpriteSize);
            e.Graphics.DrawImage(_spriteDef.drawSprite(size), 0, 0);
        }

        /// <summary>
        /// Both radio buttons come here; the one being checked sets one colour slot (single) or
        /// two, and the sprite's SingleColour.
        /// </summary>
        private void DesignMode1_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
                return;

            _spriteDef.SingleColour = designMode1.Checked;
            if (designMode1.Checked && colourSelection1.ColourList.Count > 1)
                colourSelection1.DecreaseColourCount();
            else if (designMode2.Checked && colourSelection1.ColourList.Count < 2)
                colourSelection1.AddColour(_spriteDef.Colour2.Name);
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void Sprite_Paint(object sender, PaintEventArgs e)
        {
            short pixelSize = (short)(sprite.Width / _spriteDef.SpriteSize);
            Color background = ((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour;

            Pen pen = new Pen(Color.Black);
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    MSXColour colour = _spriteDef.grid[x, y];
                    Brush brush = new SolidBrush(colour == null || colour.Name == MSXColour.ColourName.Transparent ? background : colour.Colour);
                    e.Graphics.FillRectangle(brush, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                    e.Graphics.DrawRectangle(pen, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                }
            }

            // The 8x8 boundary markers, as characterEdit_Paint draws them
            if (!cbDisplayMarkers.Checked)
                return;
            int full = _spriteDef.SpriteSize * pixelSize;
            pen = new Pen(Color.Red)
            {
                Width = 3
            };

            e.Graphics.DrawLines(pen, new Point[] { new Point(0, pixelSize / 2), new Point(0, 0), new Point(pixelSize / 2, 0) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(full - 1, pixelSize / 2), new Point(full - 1, 0), new Point(full - pixelSize / 2, 0) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(0, full - pixelSize / 2), new Point(0, full - 1), new Point(pixelSize / 2, full - 1) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(full - 1, full - pixelSize / 2), new Point(full - 1, full - 1), new Point(full - pixelSize / 2, full - 1) });
            e.Graphics.DrawLine(pen, new Point(full / 2, full / 2 - pixelSize / 2), new Point(full / 2, full / 2 + pixelSize / 2));
            e.Graphics.DrawLine(pen, new Point(full / 2 - pixelSize / 2, full / 2), new Point(full / 2 + pixelSize / 2, full / 2));
        }

        /// <summary>
        /// A press of the left or right button starts a stroke: one undo step for all the cells
        /// it paints.
        /// </summary>
        private void Sprite_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
                return;
            MarkChange();
            _drawing = true;
            sprite_MouseMove(sender, e);
        }

        /// <summary>
        /// During a stroke the cell under the pointer takes the selected colour (left button) or
        /// turns transparent (right button).
        /// </summary>
        private void sprite_MouseMove(object sender, MouseEventArgs e)
        {
            short pixelSize = (short)(sprite.Width / _spriteDef.SpriteSize);
            if (!_drawing || e.X < 0 || e.Y < 0 || e.X >= _spriteDef.SpriteSize * pixelSize || e.Y >= _spriteDef.SpriteSize * pixelSize)
                return;

            int x = e.X / pixelSize, y = e.Y / pixelSize;
            MSXColour colour = (MSXColour)MSXColour.MSX1Palette[e.Button == MouseButtons.Right ? MSXColour.ColourName.Transparent : colourSelection1.SelectedColour];
            if (_spriteDef.grid[x, y] == colour)
                return;
            _spriteDef.grid[x, y] = colour;
            SpriteDesignChanged(new Rectangle(x * pixelSize, y * pixelSize, pixelSize + 1, pixelSize + 1));
        }

        private void Sprite_MouseUp(object sender, MouseEventArgs e)
        {
            _drawing = false;
        }

        /// <summary>
        /// Shows the next sprite of the animation group, back to the first after the last.
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            int count = AnimationFrames().Count;
            _animationFrame = count > 0 ? (_animationFrame + 1) % count : 0;
            pbAnimation.Invalidate();
        }

        /// <summary>
        /// RefreshEverything repaints on the new colour; the animation's group and timing, which
        /// it resets, are kept.
        /// </summary>
        private void colourSelectionBackground_ColourChanged(object sender, ColourSelection.ColourClickedEventArgs e)
        {
            string animation = cbAnimationGroup.Text;
            decimal timing = upAnimationTiming.Value;
            RefreshEverything(false);
            cbAnimationGroup.Text = animation;
            upAnimationTiming.Value = timing;
            SpriteDesignChanged(Rectangle.Empty);
        }
    }
}
