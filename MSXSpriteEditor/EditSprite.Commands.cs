/*
 * Handles the commands of the sprite and character set editor form: choosing sprites, sprite sets
 * and tilesets; saving settings on close; importing sprite data from text; mirroring; reordering
 * and deleting sprites; loading and saving files; clipboard copy and paste; undo; recolouring; and
 * painting and shifting the tile design. The handlers share the form's state.
 * _spriteSets[CurrentSpriteSet].Sprites is the list being edited, _currentSprite indexes it, and
 * _spriteDef is the sprite on screen. _spriteChanges is the undo stack and _designTiles holds four
 * 8x8 tiles. Handlers that switch sprites call StoreSprite first so the name and group boxes are
 * written back. Edits call MarkChange before changing data and SpriteDesignChanged or
 * TileDesignChanged afterwards to redraw.
 */
using MSXData;
using MSXControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace MSXSpriteEditor
{
    public partial class EditSprite : Form
    {
        public void SetTitle()
        {
            Text = "MSX/Coleco Sprite & Character Set Editor - " + _filename;
        }

        /// <summary>
        /// Loads the sprite at index from the current set into _spriteDef and its name and group
        /// into the text boxes, then always re-inits and redraws. An index greater than Count is
        /// pulled back to the last sprite.
        /// </summary>
        public void SetSprite(int index)
        {
            if (index > _spriteSets[CurrentSpriteSet].Sprites.Count)
                index = _spriteSets[CurrentSpriteSet].Sprites.Count - 1;

            // The reload is skipped when index is already current, except for index 0. So
            // SetSprite(0) after a file load or set change always picks up the new first sprite,
            // even when _currentSprite was 0 before.
            if (_currentSprite != index || index == 0)
            {
                // _spriteDef is replaced before the name box is set, so SpriteName_TextChanged
                // sees text equal to _spriteDef.Name and does not record a change.
                _spriteDef = _spriteSets[CurrentSpriteSet].Sprites[index];
                _currentSprite = index;

                if (SpriteName.Text != _spriteDef.Name)
                    SpriteName.Text = _spriteDef.Name;

                if (cbSpriteGroup.Text != _spriteDef.GroupName)
                    cbSpriteGroup.Text = _spriteDef.GroupName;
            }
            InitSprite();
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Makes the set at index current, clamped to the last set when it exceeds Count. It shows
        /// the set's name, rebuilds the sprite list, and then selects the set's first sprite.
        /// </summary>
        public void SetSpriteSet(int index)
        {
            if (index > _spriteSets.Count)
                index = _spriteSets.Count - 1;

            CurrentSpriteSet = index;
            spriteSet.Text = _spriteSets[CurrentSpriteSet].Name;
            UpdateSpriteList();
            SetSprite(0);            
        }

        /// <summary>
        /// Switches the current tileset and invalidates both character set views so they repaint
        /// with it. The name boxes are only filled when at least one tileset exists.
        /// </summary>
        public void SetTileSet(int index)
        {
            if (index > Tilesets.Count)
                index = Tilesets.Count - 1;

            CurrentTileset = index;

            currentCharset.Invalidate();
            lvCurrentCharacterSet.Invalidate();

            if (Tilesets.Count>0)
            {
                tbCharsetName.Text = Tilesets[index].Name;
                tbCurrentCharacterSet.Text = Tilesets[index].Name;
            }
        }

        /// <summary>
        /// A non-empty undo stack counts as unsaved work; the close is cancelled unless the user
        /// answers Yes. Otherwise the recent files, window placement and palette window location
        /// are stored and the config is saved.
        /// </summary>
        private void EditSprite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ( _spriteChanges.Count > 0 &&
                 MessageBox.Show("Closing will lose unsaved changes!  Are you sure you want to close?", "Unsaved changes", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                // A new collection replaces the stored one, so only the current list, cut to its
                // first 10 entries, is written.
                _config.RecentFileList = new StringCollection();
                if (_recentFileList.Count > 0)
                    _config.RecentFileList.AddRange(_recentFileList.Take(10).ToArray());

                _config.MainWindowLocation = Location;
                // When maximized or minimized, Size is not the normal window size, so
                // RestoreBounds.Size is stored instead and the window reopens at its normal size.
                if (WindowState == FormWindowState.Normal)
                {
                    _config.MainWindowSize = Size;
                }
                else
                {
                    _config.MainWindowSize = RestoreBounds.Size;
                }

                PaletteWindowLocation = colourSelection1.ColourSelectionWindowLocation;
                _config.Save();
            }
        }

        /// <summary>
        /// Any change of output mode rebuilds the hex text box from CurrentOptions.
        /// </summary>
        private void OutputMode1_CheckedChanged(object sender, EventArgs e)
        {
            Hex.Lines = UpdateHexDisplay(CurrentOptions);
        }

        /// <summary>
        /// Appends a blank 16-pixel sprite to the current set and makes it current. With 3 sprites
        /// in the set it is named sprite_4 and gets index 3.
        /// </summary>
        private void NewSprite_Click(object sender, EventArgs e)
        {
            // Saves the outgoing sprite's name and group from the text boxes before _spriteDef is
            // replaced.
            StoreSprite();
            _spriteDef = new SpriteDefinition(16);
            _spriteDef.Name = $"sprite_{_spriteSets[CurrentSpriteSet].Sprites.Count + 1}";
            _spriteDef.GroupName = "";
            _spriteSets[CurrentSpriteSet].Sprites.Add(_spriteDef);

            _currentSprite = _spriteSets[CurrentSpriteSet].Sprites.Count - 1;

            InitSprite();
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Copies the name and group boxes into _spriteDef and writes the object back into the
        /// current set at _currentSprite. Callers run this before moving to another sprite or
        /// saving.
        /// </summary>
        public void StoreSprite()
        {
            _spriteDef.Name = SpriteName.Text;
            _spriteDef.GroupName = cbSpriteGroup.Text;
            _spriteSets[CurrentSpriteSet].Sprites[_currentSprite] = _spriteDef;
        }

        /// <summary>
        /// Splits text into lines, drops everything from the first ';' on, turns tabs into spaces
        /// and trims. For example "\tdb 0FFh,00h ; top\r" becomes "db 0FFh,00h".
        /// </summary>
        public static String[] CleanAndSplitText(String text)
        {
            return text.Split('\n').Select(v =>
            {
                return v.Split(';')[0].Replace('\t', ' ').Trim();
            }
            ).ToArray();
        }

        /// <summary>
        /// Parses sprite data from text into _spriteDef, filling at most two layers of 64 hex
        /// characters (32 bytes) each. Layer n gets the palette colour numbered n + 1. The raw text
        /// picks the branch: a space, "db" followed by a tab, or a comma selects the assembly
        /// parser, and anything else is read as plain hex.
        /// </summary>
        public bool ImportFromText(string importText)
        {

            String[] data = CleanAndSplitText(importText);

            try
            {
                int layer = 0;
                StringBuilder line = new StringBuilder();

                //input is a proper assembly listing; a hex block may hold "db", but not before a tab.
                if (importText.Contains(" ") || importText.Contains("db\t") || importText.Contains(","))
                {
                    // Blank lines and lines starting with '.' are skipped. For example, 16 lines
                    // of "db 0FFh,00h" each add "FF00", so after the 16th line the buffer reaches
                    // 64 characters and layer 0 is set.
                    foreach (string s in data)
                    {
                        if (s != null && !s.Contains(";") && s.Trim().Length > 0 && !s.Trim().StartsWith("."))
                        {
                            // The text up to the first space (a label or a directive such as db)
                            // is dropped when that space comes before the first comma, and the
                            // rest is split on commas into values.
                            string[] items = s.Trim().Substring(s.Trim().Split(',')[0].Contains(" ") ? s.Trim().IndexOf(' ') + 1 : 0).Split(',');

                            foreach (string item in items)
                            {
                                int value = 0;
                                // An item containing 'h' is hex with trailing h trimmed ("0FFh"
                                // gives 255), a leading '%' marks binary ("%10000001" gives 129),
                                // and other text is decimal. An empty item between commas still
                                // appends "00".
                                if (item.ToLower().Contains("h"))
                                    value = Convert.ToInt16(item.Trim().TrimEnd(new char[] { 'h', 'H' }), 16);
                                else if (item.Trim().StartsWith("%"))
                                    value = Convert.ToInt16(item.Trim().Substring(1), 2);
                                else if (item.Trim() != "")
                                    value = Convert.ToInt16(item.Trim());
                                line.AppendFormat("{0:X2}", value);
                            }

                            // The length is only checked after a whole source line, so the buffer
                            // passed to SetLayerBytes can be longer than 64 characters. It is
                            // cleared completely afterwards.
                            if (line.Length >= 64)
                            {
                                _spriteDef.SetLayerBytes(line.ToString(), (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)(layer + 1)]);
                                line.Clear();
                                if (++layer == 2)
                                    break;
                            }
                        }
                    }
                }
                //input is a block of hex.
                else
                {
                    foreach (string s in data)
                    {
                        if (!s.Contains(";"))
                        {
                            line.Append(s);

                            // In the plain hex branch a layer is committed as soon as 64
                            // characters (32 bytes) have accumulated, and at most two layers are
                            // read.
                            if (line.Length >= 64)
                            {
                                _spriteDef.SetLayerBytes(line.ToString(), (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)(layer + 1)]);

                                layer++;
                                line = new StringBuilder();
                                if (layer == 2)
                                    break;
                            }
                        }
                    }
                }

            }
            catch
            {
                // Convert.ToInt16 throws on text it cannot read, which ends parsing. Layers set
                // before the error remain, and the sprite is still redrawn and true is still
                // returned.
                MessageBox.Show("An error ocurred parsing the sprite data!");
            }
            SpriteDesignChanged(Rectangle.Empty);
            return true;
        }

        /// <summary>
        /// After confirmation when undo history exists, resets the current sprite with Init and
        /// then parses the hex text box into it.
        /// </summary>
        private void ImportSprite_Click(object sender, EventArgs e)
        {
            if (_spriteChanges.Count > 0 &&
                MessageBox.Show("Starting a new Sprite will lose unsaved changes!  Are you sure you want to close?", "Unsaved changes", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            _spriteDef.Init();
            ImportFromText(Hex.Text);
        }

        /// <summary>
        /// Swaps column x with column SpriteSize - x - 1 on every row, walking only the left half
        /// so each pair is swapped once. For size 16, x = 0..7 pairs with 15..8.
        /// </summary>
        private void MirrorLeftRight_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int y = 0; y < _spriteDef.SpriteSize; y++)
            {
                for (int x = 0; x < _spriteDef.SpriteSize / 2; x++)
                {
                    MSXColour temp = _spriteDef.grid[x, y];
                    _spriteDef.grid[x, y] = _spriteDef.grid[_spriteDef.SpriteSize - x - 1, y];
                    _spriteDef.grid[_spriteDef.SpriteSize - x - 1, y] = temp;
                }
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Same as the left-right mirror with rows: row y swaps with row SpriteSize - y - 1 for the
        /// top half only.
        /// </summary>
        private void MirrorUpDown_Click(object sender, EventArgs e)
        {
            MarkChange();
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize / 2; y++)
                {
                    MSXColour temp = _spriteDef.grid[x, y];
                    _spriteDef.grid[x, y] = _spriteDef.grid[x, _spriteDef.SpriteSize - y - 1];
                    _spriteDef.grid[x, _spriteDef.SpriteSize - y - 1] = temp;
                }
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        /// <summary>
        /// Only reacts when the typed name differs from the stored one, so names set in code by
        /// SetSprite or Paste do not mark a change. It writes the name back and re-shows the
        /// sprite.
        /// </summary>
        private void SpriteName_TextChanged(object sender, EventArgs e)
        {
            if (SpriteName.Text != _spriteDef.Name)
            {
                MarkChange();
                StoreSprite();
                SetSprite(_currentSprite);
                SpriteDesignChanged(Rectangle.Empty);
            }
        }

        private void CbDisplayMarkers_CheckStateChanged(object sender, EventArgs e)
        {
            sprite.Invalidate();
        }

        #region Sprite List Form functions
        /// <summary>
        /// Maps the selected tree node to a sprite index by its position among the top-level nodes.
        /// The outgoing sprite is stored only when the selection actually changes.
        /// </summary>
        private void SpriteList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int node = spriteList.Nodes.IndexOf(e.Node);
            
            if (node != _currentSprite)
            {
                StoreSprite();
                SetSprite(node);
            }

            // Move up is available except on the first node and move down except on the last. With
            // 5 nodes, node 0 only enables down and node 4 only enables up.
            bMoveUp.Enabled = false;
            bMoveDown.Enabled = false;
            if (node > 0)
            {
                bMoveUp.Enabled = true;
            }

            if (node < spriteList.Nodes.Count - 1)
            {
                bMoveDown.Enabled = true;
            }
        }


        /// <summary>
        /// Swaps the contents of the selected sprite and the one above it through a temporary
        /// sprite using CopyTo. The list then rebuilds and the moved sprite, now at selectedNode -
        /// 1, is selected.
        /// </summary>
        private void BMoveUp_Click(object sender, EventArgs e)
        {
            int selectedNode = spriteList.SelectedNode.Index;
            if (selectedNode <= 0)
                return;

            SpriteDefinition tempSprite = new SpriteDefinition(16);
            _spriteSets[CurrentSpriteSet].Sprites[selectedNode - 1].CopyTo(tempSprite);
            _spriteSets[CurrentSpriteSet].Sprites[selectedNode].CopyTo(_spriteSets[CurrentSpriteSet].Sprites[selectedNode - 1]);
            tempSprite.CopyTo(_spriteSets[CurrentSpriteSet].Sprites[selectedNode]);

            UpdateSpriteList();
            SetSprite(selectedNode - 1);
        }

        /// <summary>
        /// Mirror of move up: swaps contents with the sprite below and selects it at selectedNode +
        /// 1. Nothing happens on the last sprite.
        /// </summary>
        private void BMoveDown_Click(object sender, EventArgs e)
        {
            int selectedNode = spriteList.SelectedNode.Index;
            if (selectedNode >= _spriteSets[CurrentSpriteSet].Sprites.Count - 1)
                return;

            SpriteDefinition tempSprite = new SpriteDefinition(16);
            _spriteSets[CurrentSpriteSet].Sprites[selectedNode + 1].CopyTo(tempSprite);
            _spriteSets[CurrentSpriteSet].Sprites[selectedNode].CopyTo(_spriteSets[CurrentSpriteSet].Sprites[selectedNode + 1]);
            tempSprite.CopyTo(_spriteSets[CurrentSpriteSet].Sprites[selectedNode]);

            UpdateSpriteList();
            SetSprite(selectedNode + 1);
        }


        /// <summary>
        /// Refuses when the index is out of range, when the set has only one sprite, or when the
        /// user declines. Each later sprite's contents are copied down one place and the last entry
        /// removed. With 4 sprites, deleting index 1 copies 2 to 1 and 3 to 2, then removes index
        /// 3.
        /// </summary>
        private void BDelSprite_Click(object sender, EventArgs e)
        {
            int selectedNode = spriteList.SelectedNode.Index;

            if (selectedNode >= _spriteSets[CurrentSpriteSet].Sprites.Count || _spriteSets[CurrentSpriteSet].Sprites.Count <= 1 || MessageBox.Show("Are you sure you want to delete the selected sprite?", "Delete Selected Sprite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            while (selectedNode < _spriteSets[CurrentSpriteSet].Sprites.Count - 1)
            {
                _spriteSets[CurrentSpriteSet].Sprites[selectedNode + 1].CopyTo(_spriteSets[CurrentSpriteSet].Sprites[selectedNode]);
                selectedNode++;
            }

            _spriteSets[CurrentSpriteSet].Sprites.RemoveAt(_spriteSets[CurrentSpriteSet].Sprites.Count - 1);
            // Selection returns to the first sprite and node, which always exists because at least
            // one sprite remains.
            SetSprite(0);
            spriteList.SelectedNode = spriteList.Nodes[0];
            SpriteDesignChanged(Rectangle.Empty);
        }

        #endregion

        #region Menu Functions

        /// <summary>
        /// Init runs only after the user confirms, because it clears everything loaded.
        /// </summary>
        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will clear the current file contents from memory, are you sure you want to continue?", "Start New File", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Init();
        }

        /// <summary>
        /// Reads a .spr XML file into the sprite sets, tilesets and screen layouts, refreshes the
        /// form and moves the file to the top of the recent list. XDocument.Load runs before any
        /// collection is cleared, so a file it rejects leaves the open data as it was.
        /// </summary>
        public bool LoadFile(string filename)
        {
            XDocument doc = XDocument.Load(filename);

            XAttribute attribute = doc.Root.Attribute("animationtiming");
            if (attribute != null && attribute.Value != null)
            {
                Int16 temp = Convert.ToInt16(attribute.Value);
            }

            attribute = doc.Root.Attribute("displaymarkers");
            if (attribute != null && attribute.Value != null)
            {
                cbDisplayMarkers.Checked = Convert.ToBoolean(attribute.Value);
            }

            // A missing or empty background attribute falls back to White.
            attribute = doc.Root.Attribute("background");
            if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
            {
                colourSelectionBackground.SelectedColour = (MSXColour.ColourName)Convert.ToInt16(attribute.Value);
            }
            else
            {
                colourSelectionBackground.SelectedColour = MSXColour.ColourName.White;
            }

            _spriteSets.Clear();
            Tilesets.Clear();
            ScreenLayouts.Clear();

            CurrentSpriteSet = 0;

            // A root named SpriteEditor, in any case, holds several SpriteSet elements. Any other
            // root is read as a single set whose Sprite elements sit directly under the root.
            if (doc.Root.Name.ToString().Equals("SpriteEditor", StringComparison.InvariantCultureIgnoreCase))
            {
                IEnumerable<XElement> spriteSets = doc.Root.Elements("SpriteSet");

                if (spriteSets != null)
                {
                    foreach (XElement spriteSetXML in spriteSets)
                    {
                        SpriteSet ss = new SpriteSet();
                        // Entries whose LoadFromFile returns false are left out; the same holds
                        // for tilesets and screen layouts below.
                        if (ss.LoadFromFile(spriteSetXML))
                            _spriteSets.Add(ss);
                    }
                }
            }
            else
            {
                _spriteSets.Add(new SpriteSet());

                IEnumerable<XElement> sprites = doc.Root.Elements("Sprite");

                if (sprites != null)
                {
                    foreach (XElement spriteXML in sprites)
                    {
                        SpriteDefinition sd = new SpriteDefinition(16);
                        if (sd.LoadFromFile(spriteXML))
                            _spriteSets[CurrentSpriteSet].Sprites.Add(sd);
                    }
                }
            }

            // Tilesets and screen layouts are read from wrapper elements, TileSets and
            // ScreenLayouts, whose children are Tileset and ScreenLayout.
            IEnumerable<XElement> tileSets = doc.Root.Elements("TileSets");

            if (tileSets != null)
            {
                IEnumerable<XElement> tilesetsXML = tileSets.Elements("Tileset");
                if (tilesetsXML != null)
                {
                    foreach (XElement tilesetXML in tilesetsXML)
                    {
                        Tileset tileSet = new Tileset();
                        if (tileSet.LoadFromFile(tilesetXML))
                            Tilesets.Add(tileSet);
                    }
                }
            }

            IEnumerable<XElement> screenLayouts = doc.Root.Elements("ScreenLayouts");

            if (screenLayouts != null)
            {
                IEnumerable<XElement> layoutsXML = screenLayouts.Elements("ScreenLayout");
                if (layoutsXML != null)
                {
                    foreach (XElement layoutXML in layoutsXML)
                    {
                        ScreenLayout layout = new ScreenLayout();
                        if (layout.LoadFromFile(layoutXML))
                            ScreenLayouts.Add(layout);
                    }
                }
            }
            _filename = filename;
            RefreshEverything(true);

            // update the recent file list.
            // Do not allow duplicates: so first remove it, then insert at top of stack
            if (_recentFileList.Contains(filename))
                _recentFileList.Remove(filename);
            // For example, with [a, b, c] loading b gives [b, a, c], and loading a new file d
            // gives [d, a, b, c].
            _recentFileList.Insert(0, filename);

            // will only keep the last 10 values
            if (_recentFileList.Count > 10)
                _recentFileList.RemoveAt(10);

            return true;
        }

        /// <summary>
        /// Re-syncs the controls with the loaded data. When defaults is true it also selects the
        /// first sprite and tileset and sets the palette selector to the sprite's first colour, and
        /// SetSprite(0) must run before _spriteDef.Colour1 is read.
        /// </summary>
        private void RefreshEverything(bool defaults)
        {
            UpdateGroupList();
            cbAnimationGroup.Text = "";
            upAnimationTiming.Value = 0;

            if (defaults)
            {
                SetSprite(0);
                SetTileSet(0);
                colourSelection1.SelectedColour = _spriteDef.Colour1.Name;
            }

            SetTitle();
            TileSetToDesign();
            UpdateScreenLayout();

            // The sprite list background takes the palette colour chosen as background; the text
            // is white only on pure black and black otherwise.
            spriteList.BackColor = ((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour;

            // ToArgb is compared because Color equality also compares names, so a palette colour
            // with black's values would not equal the named Color.Black.
            if (spriteList.BackColor.ToArgb() == Color.Black.ToArgb())
            {
                spriteList.ForeColor = Color.White;
            }
            else
            {
                spriteList.ForeColor = Color.Black;
            }

            // The tree lines and every existing node take the same foreground so nodes stay
            // readable on the new background.
            spriteList.LineColor = spriteList.ForeColor;
            foreach (TreeNode node in spriteList.Nodes)
            {
                node.ForeColor = spriteList.ForeColor;
            }


            spriteSet.Text = _spriteSets[CurrentSpriteSet].Name;
        }

        private void LoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Sprite Definition (*.spr)|*.spr",
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Without a current file name this goes through Save As so the user picks a name and
        /// format.
        /// </summary>
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_filename))
            {
                SaveAsToolStripMenuItem_Click(sender, e);
                return;
            }
            Save(_filename, FileType.Normal);
        }

        /// <summary>
        /// Stores the current sprite, then saves under the format the dialog's filter selects.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StoreSprite();
            _spriteSets[CurrentSpriteSet].Sprites[_currentSprite] = _spriteDef;

            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "Sprite Definition (*.spr)|*.spr|Assembler Data File (*.asm)|*.asm|C Data File (*.c)|*.c| CVBasic Data File (*.bas)|*.bas"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex is 1-based: 1 is the .spr format, 2 assembler, 3 C and 4 CVBasic,
                // matching the order in Filter.
                Save(dialog.FileName, dialog.FilterIndex == 2 ? FileType.Asm :
                                      dialog.FilterIndex == 3 ? FileType.C :
                                      dialog.FilterIndex == 4 ? FileType.CVBasic : FileType.Normal);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About dialog = new About();
            dialog.ShowDialog();
        }

        /// <summary>
        /// The options dialog is modal, so the hex display is rebuilt with CurrentOptions only
        /// after it closes.
        /// </summary>
        private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditOptions optionsForm = new EditOptions(this);
            optionsForm.ShowDialog();
            Hex.Lines = UpdateHexDisplay(CurrentOptions);
        }


        /// <summary>
        /// Copy only acts on the sprites tab and puts the sprite's ToString text on the clipboard.
        /// </summary>
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcTabs.SelectedTab.Name == "tpSprites")
                Clipboard.SetData(DataFormats.Text, _spriteDef.ToString());
        }

        /// <summary>
        /// Reads clipboard text as UTF-8 XML and loads the first Sprite element into the current
        /// sprite. Any exception while reading is swallowed and the paste is dropped.
        /// </summary>
        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcTabs.SelectedTab.Name != "tpSprites")
                return;

            if (!Clipboard.ContainsText())
                return;

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            try
            {
                using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(Clipboard.GetText())))
                {
                    using (XmlReader reader = XmlReader.Create(memStream, settings))
                    {
                        reader.ReadToFollowing("Sprite");
                        // MarkChange runs before LoadFromFile, so it also runs when the load then
                        // returns false.
                        MarkChange();
                        if (!_spriteDef.LoadFromFile(reader))
                            return;

                        SpriteName.Text = _spriteDef.Name;
                        InitSprite();
                        SpriteDesignChanged(Rectangle.Empty);
                    }
                }
            }
            catch
            {
                return;
            }            
        }

        /// <summary>
        /// Only on the sprites tab: pops the most recent entry of _spriteChanges into the current
        /// sprite. The menu item is disabled once the stack is empty.
        /// </summary>
        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcTabs.SelectedTab.Name != "tpSprites")
                return;

            if (_spriteChanges.Count <= 0) 
                return;

            _spriteChanges.Pop().CopyTo(_spriteDef);
            if (_spriteChanges.Count == 0)
                undoToolStripMenuItem.Enabled = false;

            InitSprite();
            SpriteDesignChanged(Rectangle.Empty);
        }
        #endregion
        #region Pallete Controls


        /// <summary>
        /// Recolours the sprite when a palette slot changes. Every cell holding the old colour gets
        /// the new one, and null cells are skipped. Slot index 0 updates Colour1 and any other
        /// index updates Colour2.
        /// </summary>
        private void ColourSelection1_ColourChanged(object sender, ColourSelection.ColourClickedEventArgs e)
        {
            if (e.OldColourName == e.CurrentColourName)
                return;

            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    if (_spriteDef.grid[x, y] != null)
                        if (_spriteDef.grid[x, y].Name == e.OldColourName)
                            _spriteDef.grid[x, y] = (MSXColour)MSXColour.MSX1Palette[e.CurrentColourName];
                }
            }

            if (e.Index == 0)
                _spriteDef.Colour1 = (MSXColour)MSXColour.MSX1Palette[e.CurrentColourName];
            else
                _spriteDef.Colour2 = (MSXColour)MSXColour.MSX1Palette[e.CurrentColourName];
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void ColourSelection1_ColourClicked(object sender, ColourSelection.ColourClickedEventArgs e)
        {

        }
        #endregion

        #region Tileset DesignFunctions

        /// <summary>
        /// Paints the 16x16 design as four 8x8 tiles. The tile index t = x / 8 + (y / 8) * 2 gives
        /// 0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right; x = 10, y = 3 is tile 1, pixel
        /// (2, 3). pixelSize is integer division, so a 200-pixel-wide box gives 12-pixel cells.
        /// </summary>
        private void characterEdit_Paint(object sender, PaintEventArgs e)
        {
            short pixelSize = (short)(characterEdit.Width / 16);

            Pen pen = new Pen(Color.Black);
            Brush brush;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    int t = x / 8 + (y / 8) * 2;
                    MSXColour.ColourName colour;

                    // Colour is set per tile row: a set bit uses that row's foreground and a clear
                    // bit its background.
                    if (_designTiles[t][x % 8, y % 8])
                        colour = _designTiles[t].ColourData[y % 8].Foreground;
                    else
                        colour = _designTiles[t].ColourData[y % 8].Background;

                    // Colour 0 is drawn as a sparse black hatch on white rather than as a solid
                    // fill.
                    if (colour == 0)
                        brush = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(255, 255, 255, 255));
                    else
                        brush = new SolidBrush(((MSXColour)MSXColour.MSX1Palette[(int)colour]).Colour);

                    e.Graphics.FillRectangle(brush, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                    e.Graphics.DrawRectangle(pen, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                    brush.Dispose();
                }
            }

            // draw marker outline            
            e.Graphics.DrawRectangle(pen, 0, 0, characterEdit.Size.Width - 1, characterEdit.Size.Height - 1);
            pen.Dispose();

            DrawBoundaryMarkers(e, pixelSize);
        }

        /// <summary>
        /// The 8x8 boundary markers over a 16x16 grid of pixelSize cells, when "Display 8x8
        /// boundary markers" is checked.
        /// </summary>
        private void DrawBoundaryMarkers(PaintEventArgs e, short pixelSize)
        {
            // if "advanced" mode is on,
            // draw crosshatches at the corner.
            if (!cbDisplayMarkers.Checked)
                return;
            // All positions come from _spriteDef.SpriteSize * pixelSize. Each corner gets an L
            // half a cell long, and the centre gets a cross one cell long.
            Pen pen = new Pen(Color.Red)
            {
                Width = 3
            };

            e.Graphics.DrawLines(pen, new Point[] { new Point(0, pixelSize / 2), new Point(0, 0), new Point(pixelSize / 2, 0) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(_spriteDef.SpriteSize * pixelSize - 1, pixelSize / 2), new Point(_spriteDef.SpriteSize * pixelSize - 1, 0), new Point(_spriteDef.SpriteSize * pixelSize - pixelSize / 2, 0) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(0, _spriteDef.SpriteSize * pixelSize - pixelSize / 2), new Point(0, _spriteDef.SpriteSize * pixelSize - 1), new Point(pixelSize / 2, _spriteDef.SpriteSize * pixelSize - 1) });
            e.Graphics.DrawLines(pen, new Point[] { new Point(_spriteDef.SpriteSize * pixelSize - 1, _spriteDef.SpriteSize * pixelSize - pixelSize / 2), new Point(_spriteDef.SpriteSize * pixelSize - 1, _spriteDef.SpriteSize * pixelSize - 1), new Point(_spriteDef.SpriteSize * pixelSize - pixelSize / 2, _spriteDef.SpriteSize * pixelSize - 1) });

            // crosshairs
            e.Graphics.DrawLine(pen, new Point((_spriteDef.SpriteSize * pixelSize) / 2, (_spriteDef.SpriteSize * pixelSize) / 2 - pixelSize / 2), new Point((_spriteDef.SpriteSize * pixelSize) / 2, (_spriteDef.SpriteSize * pixelSize) / 2 + pixelSize / 2));
            e.Graphics.DrawLine(pen, new Point((_spriteDef.SpriteSize * pixelSize) / 2 - pixelSize / 2, (_spriteDef.SpriteSize * pixelSize) / 2), new Point((_spriteDef.SpriteSize * pixelSize) / 2 + pixelSize / 2, (_spriteDef.SpriteSize * pixelSize) / 2));
        }

        /// <summary>
        /// Draws the item's text, then the tile image at the right edge. The tile's scale is the
        /// item height / 8, so the image is itemHeight * 8 wide. Drawing stops after the text when
        /// there are no tilesets or the index is above 255.
        /// </summary>
        private void CurrentCharset_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawText(TextFormatFlags.VerticalCenter);

            if (Tilesets.Count <= 0 || e.ItemIndex>255)
                return;

            int itemHeight = e.Bounds.Height / 8;
            // The tile's background is set to the current background selection before Draw, so the
            // preview matches the chosen background.
            Tilesets[CurrentTileset].Tiles[e.ItemIndex].BackgroundColour = ((MSXColour)MSXColour.MSX1Palette[(int)colourSelectionBackground.SelectedColour]).Colour;

            e.Graphics.DrawImage(Tilesets[CurrentTileset].Tiles[e.ItemIndex].Draw((short)itemHeight), e.Bounds.X + e.Bounds.Width - (itemHeight * 8), e.Bounds.Y);

            if (!e.Item.Focused)
                return;

            Pen pen = new Pen(Color.Black, 1.0f)
            {
                DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot
            };

            // Width and height are one pixel smaller so the focus outline stays inside the item
            // bounds.
            Rectangle r= new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            e.Graphics.DrawRectangle(pen, r);
        }

        /// <summary>
        /// Shifts the 16x16 pattern one pixel left across all four tiles. Walking x upward reads
        /// each source column before it is overwritten; at x = 7 the source is column 0 of the tile
        /// to the right. Column 15 is cleared, and only pattern bits move, not row colours.
        /// </summary>
        private void TileShiftLeft_Click(object sender, EventArgs e)
        {
            MarkChange();

            int x, y;
            for (x = 0; x < 15; x++)
            {
                for (y = 0; y < 16; y++)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    int t2 = ((x + 1) / 8) + (y / 8) * 2;
                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][(x + 1) % 8, y % 8];
                }
            }

            x = 15;
            for (y = 0; y < 16; y++)
            {
                int t1 = (x / 8) + (y / 8) * 2;
                _designTiles[t1][x % 8, y % 8] = false;
            }
            TileDesignChanged(sender);
        }

        /// <summary>
        /// Shifts the pattern one pixel right, walking x downward so each source column is read
        /// before it is overwritten. Column 0 is cleared.
        /// </summary>
        private void TileShiftRight_Click(object sender, EventArgs e)
        {
            MarkChange();

            int x, y;
            for (x = 15; x > 0; x--)
            {
                for (y = 0; y < 16; y++)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    int t2 = ((x - 1) / 8) + (y / 8) * 2;
                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][(x - 1) % 8, y % 8];
                }
            }

            x = 0;
            for (y = 0; y < 16; y++)
            {
                int t1 = (x / 8) + (y / 8) * 2;
                _designTiles[t1][x % 8, y % 8] = false;
            }

            TileDesignChanged(sender);
        }

        /// <summary>
        /// Shifts the pattern one row up, walking y upward; at y = 7 the source is row 0 of the
        /// tile below. Row 15 is cleared and the row colours stay where they are.
        /// </summary>
        private void TileShiftUp_Click(object sender, EventArgs e)
        {
            MarkChange();

            int x, y;
            for (x = 0; x < 16; x++)
            {
                for (y = 0; y < 15; y++)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    int t2 = (x / 8) + ((y + 1) / 8) * 2;

                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][x % 8, (y + 1) % 8];
                }
            }

            y = 15;
            for (x = 0; x < 16; x++)
            {
                int t1 = (x / 8) + (y / 8) * 2;

                _designTiles[t1][x % 8, y % 8] = false;
            }

            TileDesignChanged(sender);
        }

        /// <summary>
        /// Shifts the pattern one row down, walking y downward so sources are read first. Row 0 is
        /// cleared.
        /// </summary>
        private void TileShiftDown_Click(object sender, EventArgs e)
        {
            MarkChange();

            int x, y;
            x = 0;
            for (; x < 16; x++)
            {
                for (y = 15; y > 0; y--)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    int t2 = (x / 8) + ((y - 1) / 8) * 2;

                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][x % 8, (y - 1) % 8];
                }
            }

            y = 0;
            x = 0;
            for (; x < 16; x++)
            {
                int t1 = (x / 8) + (y / 8) * 2;

                _designTiles[t1][x % 8, y % 8] = false;
            }
            TileDesignChanged(sender);
        }

        private void TileFlipVertical_Click(object sender, EventArgs e)
        {
            MarkChange();

            for (int x = 0; x < 16; x++)
            {
                // Only the top half is walked so each pair is swapped once: y=0 pairs with y=15,
                // which is row 7 of the tile below it. The row colours stay in place.
                for (int y = 0; y < 8; y++)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    bool temp = _designTiles[t1][x % 8, y % 8];

                    int t2 = (x / 8) + ((16 - y - 1) / 8) * 2;
                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][x % 8, (16 - y - 1) % 8];
                    _designTiles[t2][x % 8, (16 - y - 1) % 8] = temp;
                }
            }
            TileDesignChanged(sender);
        }

        /// <summary>
        /// Only the left half is walked so each pair swaps once. x pairs with 15 - x, so x = 2 in
        /// tile t swaps with column 5 of tile t + 1.
        /// </summary>
        private void TileFlipHorizontal_Click(object sender, EventArgs e)
        {
            MarkChange();

            for (int y = 0; y < 16; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    int t1 = (x / 8) + (y / 8) * 2;
                    bool temp = _designTiles[t1][x % 8, y % 8];

                    int t2 = ((16 - x - 1) / 8) + (y / 8) * 2;
                    _designTiles[t1][x % 8, y % 8] = _designTiles[t2][(16 - x - 1) % 8, y % 8];
                    _designTiles[t2][(16 - x - 1) % 8, y % 8] = temp;
                }
            }
            TileDesignChanged(sender);
        }

        /// <summary>
        /// Fills the four pattern slots in turn. Each new selection goes into slot
        /// _selectedCurrentPattern, which then advances and wraps from 3 back to 0. Deselections,
        /// and reselecting the pattern already in the current slot, change nothing.
        /// </summary>
        private void CurrentCharset_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (_currentPatterns[_selectedCurrentPattern] == e.ItemIndex || !e.IsSelected)
                return;

            _currentPatterns[_selectedCurrentPattern] = (short)e.ItemIndex;
            if (++_selectedCurrentPattern > 3)
                _selectedCurrentPattern = 0;
            pbCurrentPatterns.Invalidate();
        }


        #endregion
    }
}
