using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using MSXData;
using MSXControls;

namespace MSXSpriteEditor
{
    // Work in progress: these members move into EditSprite.cs once they are written.
    public partial class EditSprite
    {
        // Character design: the stroke under way, the cell under the pointer, the copied tile and
        // the last paste choice
        bool _characterDrawing;
        Point _characterCell = new Point(-1, -1);
        readonly Tileset.Tile _pasteBuffer = new Tileset.Tile();
        PasteOptions _pasteOptions = PasteOptions.Both;

        /// <summary>
        /// Loads the four design tiles from the slots of the current set they map to.
        /// </summary>
        private void TileSetToDesign()
        {
            if (Tilesets.Count <= 0)
                return;

            for (int i = 0; i < 4; i++)
                Tilesets[CurrentTileset].Tiles[_currentPatterns[i]].CopyTo(Tile[i]);
            TileDesignChanged(null);
        }

        /// <summary>
        /// Repaints what is drawn from the design: the grid, its row colours, the sample and the
        /// mapping.
        /// </summary>
        private void TileDesignChanged(object sender)
        {
            characterEdit.Invalidate();
            pbRowColoursLeft.Invalidate();
            pbRowColoursRight.Invalidate();
            pbSample.Invalidate();
            pbCurrentPatterns.Invalidate();
        }

        /// <summary>
        /// Repaints what is drawn from the current set: both set views and the mapping.
        /// </summary>
        private void CharSetChanged()
        {
            currentCharset.Invalidate();
            lvCurrentCharacterSet.Invalidate();
            pbCurrentPatterns.Invalidate();
        }

        #region Character design drawing

        /// <summary>
        /// A stroke is one undo step: the change is marked once, when the button goes down.
        /// </summary>
        private void CharacterEdit_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
                return;

            MarkChange();
            _characterDrawing = true;
            CharacterEdit_MouseMove(sender, e);
        }

        /// <summary>
        /// While a stroke is under way the left button sets and the right button clears the pixel
        /// under the pointer. The pointer's cell is outlined.
        /// </summary>
        private void CharacterEdit_MouseMove(object sender, MouseEventArgs e)
        {
            int pixelSize = characterEdit.Width / 16;
            int x = e.X / pixelSize;
            int y = e.Y / pixelSize;
            // A drag can leave the grid, and the control is wider than 16 whole cells.
            if (e.X < 0 || e.Y < 0 || x > 15 || y > 15)
                return;

            int t = x / 8 + (y / 8) * 2;
            if (_characterDrawing && Tile[t][x % 8, y % 8] != (e.Button == MouseButtons.Left))
            {
                Tile[t][x % 8, y % 8] = e.Button == MouseButtons.Left;
                TileDesignChanged(sender);
            }
            else if (_characterCell == new Point(x, y))
            {
                return;
            }

            _characterCell = new Point(x, y);
            characterEdit.Refresh();
            using (Graphics g = characterEdit.CreateGraphics())
                g.DrawRectangle(new Pen(Color.Red, 2), x * pixelSize, y * pixelSize, pixelSize, pixelSize);
        }

        private void CharacterEdit_MouseUp(object sender, MouseEventArgs e)
        {
            _characterDrawing = false;
        }

        private void CharacterEdit_MouseEnter(object sender, EventArgs e)
        {
            _characterCell = new Point(-1, -1);
        }

        /// <summary>
        /// The repaint drops the pointer's outline.
        /// </summary>
        private void CharacterEdit_MouseLeave(object sender, EventArgs e)
        {
            _characterCell = new Point(-1, -1);
            characterEdit.Invalidate();
        }

        #endregion

        #region Row colours

        /// <summary>
        /// Draws the foreground (left half) and background (right half) of the 16 design rows of
        /// one column of tiles (tile 0 left, 1 right), each row as high as a design cell.
        /// </summary>
        private void PaintRowColours(Graphics g, int tile, int width)
        {
            int pixelSize = characterEdit.Width / 16;
            for (int y = 0; y < 16; y++)
            {
                Tileset.ColourRow row = Tile[tile + (y / 8) * 2].ColourData[y % 8];
                MSXColour.ColourName[] colours = { row.Foreground, row.Background };
                for (int c = 0; c < 2; c++)
                {
                    // Colour 0 gets the same light hatch as in the design.
                    Brush brush;
                    if (colours[c] == 0)
                        brush = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.White);
                    else
                        brush = new SolidBrush(((MSXColour)MSXColour.MSX1Palette[(int)colours[c]]).Colour);

                    g.FillRectangle(brush, c * (width / 2), y * pixelSize, width / 2, pixelSize);
                    g.DrawRectangle(Pens.Black, c * (width / 2), y * pixelSize, width / 2 - 1, pixelSize);
                }
            }
        }

        /// <summary>
        /// Opens SelectColour for the row under the pointer: the left half picks its foreground,
        /// the right half its background.
        /// </summary>
        private void PickRowColour(Control box, MouseEventArgs e, int tile)
        {
            int y = e.Y / (characterEdit.Width / 16);
            if (y > 15)
                return;

            Tileset.ColourRow row = Tile[tile + (y / 8) * 2].ColourData[y % 8];
            bool foreground = e.X < box.Width / 2;
            SelectColour dialog = new SelectColour(foreground ? row.Foreground : row.Background);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            MarkChange();
            if (foreground)
                row.Foreground = dialog.SelectedColour;
            else
                row.Background = dialog.SelectedColour;
            TileDesignChanged(box);
        }

        private void PbRowColoursLeft_Paint(object sender, PaintEventArgs e)
        {
            PaintRowColours(e.Graphics, 0, pbRowColoursLeft.Width);
        }

        private void PbRowColoursRight_Paint(object sender, PaintEventArgs e)
        {
            PaintRowColours(e.Graphics, 1, pbRowColoursRight.Width);
        }

        private void PbRowColoursLeft_MouseClick(object sender, MouseEventArgs e)
        {
            PickRowColour(pbRowColoursLeft, e, 0);
        }

        private void PbRowColoursRight_MouseClick(object sender, MouseEventArgs e)
        {
            PickRowColour(pbRowColoursRight, e, 1);
        }

        #endregion

        #region Previews

        /// <summary>
        /// The 16x16 design at one screen pixel a pixel, centred.
        /// </summary>
        private void PbSample_Paint(object sender, PaintEventArgs e)
        {
            int left = (pbSample.Width - 16) / 2;
            int top = (pbSample.Height - 16) / 2;
            for (int i = 0; i < 4; i++)
                e.Graphics.DrawImage(Tile[i].Draw(1), left + (i % 2) * 8, top + (i / 2) * 8);
        }

        /// <summary>
        /// Each quarter shows the set slot a design tile maps to, at twice its size, with its
        /// number below; the current tile's quarter is outlined.
        /// </summary>
        private void pbCurrentPatterns_Paint(object sender, PaintEventArgs e)
        {
            if (Tilesets.Count <= 0)
                return;

            int width = pbCurrentPatterns.Width / 2;
            int height = pbCurrentPatterns.Height / 2;
            for (int i = 0; i < 4; i++)
            {
                int x = (i % 2) * width;
                int y = (i / 2) * height;
                e.Graphics.DrawImage(Tilesets[CurrentTileset].Tiles[_currentPatterns[i]].Draw(2), x + 2, y + 2);
                e.Graphics.DrawString(_currentPatterns[i].ToString("000"), pbCurrentPatterns.Font, Brushes.Black, x + 1, y + 20);
                if (i == _selectedCurrentPattern)
                    e.Graphics.DrawRectangle(Pens.Red, x, y, width - 1, height - 1);
            }
        }

        private void PbPasteBuffer_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(_pasteBuffer.Draw(10), 0, 0);
        }

        private void pbClipboardPreview_Paint(object sender, PaintEventArgs e)
        {
            if (Clipboard.ContainsImage())
                e.Graphics.DrawImage(Clipboard.GetImage(), 0, 0);
        }

        #endregion

        #region Tile choice and names

        /// <summary>
        /// rbTile1 to rbTile4 sit at the design's top-left, top-right, bottom-left and
        /// bottom-right. The title box shows the name of the slot the chosen tile maps to.
        /// </summary>
        private void RbTile1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (!radio.Checked)
                return;

            _selectedCurrentPattern = Array.IndexOf(new[] { rbTile1, rbTile2, rbTile3, rbTile4 }, radio);
            tbTileTitle.Text = Tilesets[CurrentTileset].Tiles[_currentPatterns[_selectedCurrentPattern]].Name;
            pbCurrentPatterns.Invalidate();
        }

        private void TbTileTitle_TextChanged(object sender, EventArgs e)
        {
            Tileset.Tile tile = Tilesets[CurrentTileset].Tiles[_currentPatterns[_selectedCurrentPattern]];
            if ((tile.Name ?? "") != tbTileTitle.Text)
            {
                MarkChange();
                tile.Name = tbTileTitle.Text;
            }
        }

        /// <summary>
        /// The comparison stops the change being marked when SetTileSet fills the box.
        /// </summary>
        private void TbCharsetName_TextChanged(object sender, EventArgs e)
        {
            if (Tilesets[CurrentTileset].Name != tbCharsetName.Text)
            {
                MarkChange();
                Tilesets[CurrentTileset].Name = tbCharsetName.Text;
                tbCurrentCharacterSet.Text = tbCharsetName.Text;
            }
        }

        #endregion

        #region Character set

        /// <summary>
        /// Next on the last set starts a new, empty set.
        /// </summary>
        private void BNextCharset_Click(object sender, EventArgs e)
        {
            if (CurrentTileset >= Tilesets.Count - 1)
                Tilesets.Add(new Tileset { Name = $"tileset_{Tilesets.Count + 1}" });

            SetTileSet(CurrentTileset + 1);
            pbCurrentPatterns.Invalidate();
        }

        private void BPrevCharset_Click(object sender, EventArgs e)
        {
            if (CurrentTileset <= 0)
                return;

            SetTileSet(CurrentTileset - 1);
            pbCurrentPatterns.Invalidate();
        }

        /// <summary>
        /// Writes the four design tiles into the set slots they map to; tile names stay with the
        /// slots.
        /// </summary>
        private void BSendToTable_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int i = 0; i < 4; i++)
                Tile[i].CopyTo(Tilesets[CurrentTileset].Tiles[_currentPatterns[i]]);
            CharSetChanged();
        }

        private void BGetFromTable_Click(object sender, EventArgs e)
        {
            MarkChange();
            TileSetToDesign();
        }

        private void bClearCharSet_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will clear every tile of the current character set, are you sure you want to continue?", "Clear Character Set", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            MarkChange();
            Tilesets[CurrentTileset].Clear();
            CharSetChanged();
        }

        #endregion

        #region Tile swaps, copy and paste

        /// <summary>
        /// Swaps the current design tile with its neighbour dx columns and dy rows away; there is
        /// none past the edge of the 2x2 design.
        /// </summary>
        private void SwapDesignTile(object sender, int dx, int dy)
        {
            int x = _selectedCurrentPattern % 2 + dx;
            int y = _selectedCurrentPattern / 2 + dy;
            if (x < 0 || x > 1 || y < 0 || y > 1)
                return;

            MarkChange();
            Tileset.Tile temp = Tile[x + y * 2];
            Tile[x + y * 2] = Tile[_selectedCurrentPattern];
            Tile[_selectedCurrentPattern] = temp;
            TileDesignChanged(sender);
        }

        private void MoveTilePatternLeft_Click(object sender, EventArgs e)
        {
            SwapDesignTile(sender, -1, 0);
        }

        private void MoveTilePatternRight_Click(object sender, EventArgs e)
        {
            SwapDesignTile(sender, 1, 0);
        }

        private void MoveTilePatternUp_Click(object sender, EventArgs e)
        {
            SwapDesignTile(sender, 0, -1);
        }

        private void MoveTilePatternDown_Click(object sender, EventArgs e)
        {
            SwapDesignTile(sender, 0, 1);
        }

        /// <summary>
        /// The four copy pictures sit beside the design tiles in the order top-left, top-right,
        /// bottom-left, bottom-right.
        /// </summary>
        private void PcCopy1_Click(object sender, EventArgs e)
        {
            Tile[Array.IndexOf(new[] { pcCopy1, pbCopy2, pcCopy3, pcCopy4 }, sender)].CopyTo(_pasteBuffer);
            pbPasteBuffer.Invalidate();
        }

        /// <summary>
        /// Pastes the pattern, the colours or both from the paste buffer, as chosen in PastePrompt;
        /// the prompt opens on the last choice.
        /// </summary>
        private void PbPaste1_Click(object sender, EventArgs e)
        {
            Tileset.Tile tile = Tile[Array.IndexOf(new[] { pbPaste1, pbPaste2, pbPaste3, pbPaste4 }, sender)];
            PastePrompt prompt = new PastePrompt(_pasteOptions);
            if (prompt.ShowDialog() != DialogResult.OK)
                return;

            _pasteOptions = prompt.Selection;
            MarkChange();
            for (int i = 0; i < 8; i++)
            {
                if (_pasteOptions != PasteOptions.ColourDataOnly)
                    tile.Data[i] = _pasteBuffer.Data[i];
                if (_pasteOptions != PasteOptions.PatternDataOnly)
                    _pasteBuffer.ColourData[i].CopyTo(tile.ColourData[i]);
            }
            TileDesignChanged(sender);
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// Writes a set's pattern table, then its colour table, as Save writes an uncompressed
        /// tileset in the current output language and options.
        /// </summary>
        private void WriteTileset(TextWriter sw, Tileset ts)
        {
            bool c = CurrentOptions.OutputLanguage == Options.OutputLanguages.C;
            string comment = c ? "//" : CurrentOptions.OutputLanguage == Options.OutputLanguages.CVBasic ? "'" : ";";
            string[] titles = { "Patterns", "Colour Data" };
            string[] labels = { "PAT", "COL" };
            for (int table = 0; table < 2; table++)
            {
                sw.WriteLine("{0} Tileset {1} - {2}", comment, ts.Name, titles[table]);
                sw.WriteLine(c ? "const byte {0}_{1}[] {{" : "{0}_{1}:", ts.LabelName, labels[table]);

                int index = 0;
                foreach (Tileset.Tile t in ts.Tiles)
                {
                    sw.Write(c ? " " : "   " + CurrentOptions.OutputCommandText + " ");
                    string val = table == 0 ? t.GetPatternBytes() : t.GetColourBytes();
                    for (int a = 0; a < val.Length; a += 2)
                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                    sw.Write(c ? ", {0} {1:000}" : " {0} {1:000}", comment, index++);
                    if (!string.IsNullOrEmpty(t.Name))
                        sw.Write(" {0}", t.Name);
                    sw.WriteLine("");
                }
                // C closes each array; the others leave a blank line after each table.
                sw.WriteLine(c ? "};" : "");
            }
        }

        private void charSetExportToClipboard_Click(object sender, EventArgs e)
        {
            using (StringWriter sw = new StringWriter())
            {
                WriteTileset(sw, Tilesets[CurrentTileset]);
                Clipboard.SetText(sw.ToString());
            }
        }

        /// <summary>
        /// Reads one value as exported: %binary, $hex, 0x hex, hex with an h suffix, or decimal.
        /// </summary>
        private static byte ParseValue(string item)
        {
            if (item.StartsWith("%"))
                return Convert.ToByte(item.Substring(1), 2);
            if (item.StartsWith("$"))
                return Convert.ToByte(item.Substring(1), 16);
            if (item.StartsWith("0x", StringComparison.OrdinalIgnoreCase) || item.EndsWith("h", StringComparison.OrdinalIgnoreCase))
                return Convert.ToByte(item.TrimEnd('h', 'H'), 16);
            return Convert.ToByte(item);
        }

        /// <summary>
        /// Reads exported text back into the current set: the first 2048 values are the patterns
        /// of tiles 0 to 255, the next 2048 their colours. Comments, labels, the C array braces
        /// and the data command before the first value of a line are skipped. Text that does not
        /// parse leaves the set unchanged.
        /// </summary>
        private void CharSetImportFromClipboard_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText())
                return;

            List<byte> values = new List<byte>();
            try
            {
                foreach (Tools.ParsedCode line in Tools.ParsedCode.ParseSourceCode(Clipboard.GetText()))
                {
                    // ParsedCode splits off ';' comments; C and BASIC comments are cut here.
                    string code = (line.Code ?? "").Split(new[] { "//", "'" }, StringSplitOptions.None)[0];
                    code = code.Substring(code.IndexOf(':') + 1);
                    code = code.Substring(code.IndexOf('{') + 1).Replace("}", "").Trim();
                    if (code.Length == 0)
                        continue;

                    string[] items = code.Split(',');
                    items[0] = items[0].Substring(items[0].LastIndexOf(' ') + 1);
                    foreach (string item in items)
                    {
                        if (item.Trim() != "")
                            values.Add(ParseValue(item.Trim()));
                    }
                }
            }
            catch
            {
                MessageBox.Show("An error ocurred parsing the character set data!");
                return;
            }

            MarkChange();
            Tileset ts = Tilesets[CurrentTileset];
            for (int i = 0; i < values.Count && i < 4096; i++)
            {
                if (i < 2048)
                    ts.Tiles[i / 8].Data[i % 8] = values[i];
                else
                    ts.Tiles[(i - 2048) / 8].ColourData[i % 8] = new Tileset.ColourRow(values[i]);
            }
            CharSetChanged();
        }

        #endregion
    }
}
