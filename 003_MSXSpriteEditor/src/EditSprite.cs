using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MSXData;
using MSXControls;

namespace MSXSpriteEditor
{
    /// <summary>
    /// The main window.
    /// </summary>
    public partial class EditSprite : System.Windows.Forms.Form
    {
        public Options CurrentOptions { get; } = new Options();

        readonly Properties.Settings _config = Properties.Settings.Default;

        // Sprites: the sets, the one shown and the sprite being edited, with its undo list
        readonly List<SpriteSet> _spriteSets = new List<SpriteSet>();
        int CurrentSpriteSet { get; set; }
        int _currentSprite;
        SpriteDefinition _spriteDef;
        readonly List<SpriteDefinition> _spriteChanges = new List<SpriteDefinition>();

        string _filename = "";
        readonly List<string> _recentFileList = new List<string>();

        // Character sets: the sets, the one shown, the four tiles of the 16x16 design and the
        // slots of the set they map to
        public List<Tileset> Tilesets { get; } = new List<Tileset>();
        int CurrentTileset { get; set; }
        readonly Tileset.Tile[] Tile = new Tileset.Tile[4];
        readonly short[] _currentPatterns = new short[4];
        int _selectedCurrentPattern;

        public List<ScreenLayout> ScreenLayouts { get; } = new List<ScreenLayout>();

        System.Drawing.Point PaletteWindowLocation
        {
            get { return _config.PaletteWindowLocation; }
            set { _config.PaletteWindowLocation = value; }
        }

        public EditSprite()
        {
            InitializeComponent();
        }

        private void EditSprite_Load(object sender, EventArgs e)
        {
            CurrentOptions.LoadFromConfig();
            // A size of 0, 0 means no window has been saved yet, so the designer's place stays.
            if (_config.MainWindowSize.Width > 0 && _config.MainWindowSize.Height > 0)
            {
                Location = _config.MainWindowLocation;
                Size = _config.MainWindowSize;
                ScreenOperations.IsWindowOnAnyScreen(this, (short)Width, (short)Height, true);
            }
            if (_config.RecentFileList != null)
                _recentFileList.AddRange(_config.RecentFileList.Cast<string>());
            colourSelection1.ColourSelectionWindowLocation = PaletteWindowLocation;

            // Both character set views show one item for each of the 256 tiles of a set.
            for (int i = 0; i < 256; i++)
            {
                currentCharset.Items.Add(i.ToString("000"));
                lvCurrentCharacterSet.Items.Add(i.ToString("000"));
            }
            LoadDemoMusic();
            Init();
        }

        /// <summary>
        /// Starts a new project: one sprite set with its first sprite, one tileset and no screen
        /// layouts.
        /// </summary>
        private void Init()
        {
            _spriteSets.Clear();
            _spriteSets.Add(new SpriteSet());
            CurrentSpriteSet = 0;
            _currentSprite = 0;
            _spriteDef = _spriteSets[0].Sprites[0];
            _spriteChanges.Clear();
            undoToolStripMenuItem.Enabled = false;

            Tilesets.Clear();
            Tilesets.Add(new Tileset());
            CurrentTileset = 0;
            for (short i = 0; i < 4; i++)
            {
                Tile[i] = new Tileset.Tile();
                _currentPatterns[i] = i;
            }
            _selectedCurrentPattern = 0;

            ScreenLayouts.Clear();
            _filename = "";
            UpdateSpriteList();
            RefreshEverything(true);
        }

        private void tsLink_Click(object sender, EventArgs e)
        {
            OpenAddress(tsLink.Text);
        }

        private void tsPatreon_Click(object sender, EventArgs e)
        {
            OpenAddress(tsPatreon.Text);
        }

        /// <summary>
        /// Opens a web address in the browser. Mono does not hand an address to the desktop's
        /// opener itself, so on Unix xdg-open is started with it.
        /// </summary>
        static void OpenAddress(string address)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", address);
            else
                System.Diagnostics.Process.Start(address);
        }

        private void MenuMain_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Saves a file in the particular filetype detected or set.
        /// </summary>
        void Save(string name, FileType ft)
        {
            // Sets the wait cursor before any output is written and restores it only after the
            // writer is disposed. If writing throws, the reset at the end is skipped and the wait
            // cursor stays until something else changes it.
            Cursor.Current = Cursors.WaitCursor;
            // The StreamWriter truncates or creates the target file immediately, so an exception
            // partway through leaves a partial export on disk. The using block still disposes and
            // flushes the writer on that path.
            using (StreamWriter sw = new StreamWriter(name))
            {
                // CVBasic
                if (ft == FileType.CVBasic)
                {
                    // Set the Options in the parameter class
                    CurrentOptions.OutputLanguage = Options.OutputLanguages.CVBasic;
                    // Output
                    sw.WriteLine("' " + Path.GetFileNameWithoutExtension(name).Replace('.', ' ') + " Sprite definitions");
                    sw.WriteLine("");
                    if (CurrentOptions.CompressSprites)
                    {
                        // Each sprite set is treated as a separate block
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Each sprite takes 32 bytes, plus another 32 when it is not single
                            // colour, meaning it has a second layer. For example, three sprites
                            // with one of them single colour need 32 + 64 + 64 = 160 bytes.
                            int capacity = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                                capacity += 32 + (sd.SingleColour ? 0 : 32);
                            // The buffer size comes from the SingleColour flags, while the fill
                            // loop below uses the length of sd.Data. The two must agree: two hex
                            // characters per byte, so 64 or 128 characters per sprite.
                            var spriteBytes = new byte[capacity];
                            // Keeps running across every sprite in the set, so all the patterns
                            // are packed back to back into one block and compressed together.
                            int spriteIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                // Data is read as a hex string with two characters per byte. An
                                // odd length or a non-hex pair makes Substring or byte.Parse
                                // throw, and the file is left partly written.
                                string data = sd.Data;
                                for (int a = 0; a < data.Length; a += 2)
                                    spriteBytes[spriteIndex++] = byte.Parse(data.Substring(a, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                            // Compress the data
                            var compression = Options.CreateCompression(CurrentOptions.CompressionType);
                            // The return value is the count of valid bytes in compression.Dest.
                            // Dest may be larger than that, so only the first compressedLength
                            // entries are written out.
                            int compressedLength = compression.Compress(spriteBytes);
                            // Output the compressed data as bytes
                            sw.WriteLine("' Sprite Patterns {0} - Length: {1}", CurrentOptions.CompressionType.ToString(), compressedLength);
                            // The label joins the set name with the display name of the
                            // compression type. The same set exported with a different compressor
                            // therefore gets a different label, and code that includes it has to
                            // match.
                            sw.WriteLine("SPRITE_PATTERNS_{0}_{1}:", ss.Name, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                            // Every OutputValuesPerLine values a new line starts with the data
                            // command. For example, with 8 per line and 20 bytes the output is 8,
                            // 8 and 4 values. OutputValuesPerLine must not be zero, or the modulo
                            // throws.
                            for (int a = 0; a < compressedLength; a++)
                            {
                                // The a > 0 test stops a blank line from appearing before the
                                // first group of values. The line ending is written before each
                                // new group rather than after the last one, so no comma trails at
                                // the end.
                                if (a > 0 && (a % CurrentOptions.OutputValuesPerLine) == 0)
                                    sw.WriteLine();
                                sw.Write((a % CurrentOptions.OutputValuesPerLine == 0) ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compression.Dest[a]) : "," + CurrentOptions.GetValueOutput(compression.Dest[a]));
                            }
                            // Ends the last partial line of data. With zero compressed bytes this
                            // produces just an empty line after the label.
                            sw.WriteLine("");
                        }
                    }
                    else
                    {
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Pattern numbers go up by 4 for each layer, so each 32-byte layer
                            // counts as four 8-byte pattern slots. For example, a two-colour
                            // sprite followed by a single-colour one gets 0, 4 and 8. The count
                            // restarts for each sprite set.
                            int patternIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                sw.WriteLine("{0}_{1}:", ss.Name, sd.LabelName);
                                sw.WriteLine("' Sprite {0}-{1} pattern 1 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                patternIndex += 4;
                                // Layer 0 always holds the first pattern. Layer 1 is emitted only
                                // for sprites that are not single colour.
                                string layerBytes = sd.GetLayerBytes(0);
                                for (int a = 0; a < layerBytes.Length; a += 2)
                                {
                                    // Converts the character offset to a value index (a / 2) to
                                    // decide when a new data line starts. The very first line gets
                                    // no leading newline, so the label line is followed straight
                                    // away by data.
                                    if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.Write(((a == 0) ? "" : "\n") + "   " + CurrentOptions.OutputCommandText + " ");
                                    // A comma is written after every value except the last one on
                                    // a full line. If the layer length is not a multiple of
                                    // OutputValuesPerLine, the last value on the final short line
                                    // still carries a comma.
                                    sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                }
                                if (!sd.SingleColour)
                                {
                                    // Starts with "\n" because the first layer's loop leaves its
                                    // final line open. The second layer's loop then always starts
                                    // its data lines with a newline, since the header comment is
                                    // on the current line.
                                    sw.Write("\n' Sprite {0}-{1} pattern 2 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                    patternIndex += 4;
                                    layerBytes = sd.GetLayerBytes(1);
                                    for (int a = 0; a < layerBytes.Length; a += 2)
                                    {
                                        if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                            sw.Write("\n" + "   " + CurrentOptions.OutputCommandText + " ");
                                        sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                    }
                                }
                                // Ends the last open data line of the sprite.
                                sw.WriteLine("");
                            }
                        }
                    }
                    // Tilesets
                    if (Tilesets.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("' {0} Tileset definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("");
                        foreach (Tileset ts in Tilesets)
                        {
                            if (!CurrentOptions.CompressTilesets)
                            {
                                sw.WriteLine("' Tileset {0} - Patterns", ts.Name);
                                sw.WriteLine("{0}_PAT:", ts.LabelName);

                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    // The zero-padded tile index in the trailing comment is the
                                    // tile's position in ts.Tiles, so it matches the tile number
                                    // the hardware uses when the table is loaded in order.
                                    sw.Write(" ' {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("");
                                sw.WriteLine("' Tileset {0} - Colour Data", ts.Name);
                                sw.WriteLine("{0}_COL:", ts.LabelName);

                                // The colour table is listed in the same tile order as the
                                // patterns, so entry N of _COL belongs to entry N of _PAT.
                                index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    string val = t.GetColourBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    sw.Write(" ' {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                            }
                            // Compressed
                            else
                            {
                                // Each tile holds 8 pattern bytes placed at a * 8. This assumes
                                // Tile.Data is exactly 8 bytes long. A longer array would
                                // overwrite the next tile or throw at the last tile.
                                byte[] tilePatterns = new byte[ts.Tiles.Length * 8];
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].Data.CopyTo(tilePatterns, a * 8);
                                // A fresh compressor is created for each block, so Dest and the
                                // length from one block never carry over into the next.
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(tilePatterns);

                                sw.WriteLine("");
                                sw.WriteLine("' Tileset {0} - Patterns ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("{0}_PAT_{1}:", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                // Colours
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].GetColourBytesArray().CopyTo(tilePatterns, a * 8);
                                // The colours are compressed as a separate block from the
                                // patterns, so each table can be decompressed on its own into its
                                // own area.
                                compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                compressedLength = compress.Compress(tilePatterns);
                                // Also ends the last open data line of the pattern block, since
                                // that loop never writes a final newline.
                                sw.WriteLine("");
                                sw.WriteLine("' Tileset {0} - Colour Data ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("{0}_COL_{1}:", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                            }
                        }
                    }

                    // Screen Layouts
                    if (ScreenLayouts.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("' {0} Screen Layout Definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("");
                        foreach (ScreenLayout sl in ScreenLayouts)
                        {
                            if (!CurrentOptions.CompressScreenLayouts)
                            {
                                sw.WriteLine("' Screen Layout {0}", sl.Name);
                                sw.WriteLine("SL_{0}:", sl.LabelName);

                                int index = 0;
                                // The layout is a fixed grid of 32 columns by 24 rows, written one
                                // output line per row. This gives 768 values and ignores any other
                                // size Data might have.
                                for (int y = 0; y < 24; y++)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    for (int x = 0; x < 32; x++)
                                        sw.Write((x == 0 ? "" : ",") + CurrentOptions.GetValueOutput((byte)sl.Data[x, y]));
                                    sw.Write(" ' {0:000}", index++);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("");
                            }
                            // Compressed
                            else
                            {
                                // 768 is 32 × 24. Cells are stored row-major at y * 32 + x, so the
                                // decompressed block can be copied straight into a name table in
                                // display order.
                                byte[] screenData = new byte[768];
                                for (int y = 0; y < 24; y++)
                                    for (int x = 0; x < 32; x++)
                                        screenData[y * 32 + x] = (byte)sl.Data[x, y];
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(screenData);

                                sw.WriteLine("");
                                sw.WriteLine("' Screen Layout {0} ({1}) - Length: {2}", sl.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("SL_{0}_{1}:", sl.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                // Ends the final open line of compressed values.
                                sw.WriteLine("");
                            }
                        }
                    }
                }
                // C
                else if (ft == FileType.C)
                {
                    // Set the Options in the parameter class
                    CurrentOptions.OutputLanguage = Options.OutputLanguages.C;
                    // Output
                    sw.WriteLine("/***************************************");
                    sw.WriteLine("; {0} Sprite definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                    sw.WriteLine("***************************************/");
                    sw.WriteLine("");
                    if (CurrentOptions.CompressSprites)
                    {
                        // Each sprite set is treated as a separate block
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            int capacity = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                                capacity += 32 + (sd.SingleColour ? 0 : 32);
                            var spriteBytes = new byte[capacity];
                            int spriteIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                string data = sd.Data;
                                for (int a = 0; a < data.Length; a += 2)
                                    spriteBytes[spriteIndex++] = byte.Parse(data.Substring(a, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                            // Compress the data
                            var compression = Options.CreateCompression(CurrentOptions.CompressionType);
                            int compressedLength = compression.Compress(spriteBytes);
                            // Output the compressed data as bytes
                            sw.WriteLine("// Sprite Patterns {0} - Length: {1}", CurrentOptions.CompressionType.ToString(), compressedLength);
                            // This declaration has no '=' before the brace, unlike the
                            // uncompressed sprite arrays declared further down. The C compressed
                            // output relies on the `const byte name[] {` form written here.
                            sw.WriteLine("const byte SPRITE_PATTERNS_{0}_{1}[] {{", ss.Name, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                            for (int a = 0; a < compressedLength; a++)
                            {
                                // In the C output a comma plus newline separates the groups.
                                // Because the separator is written only before a new group, the
                                // array never ends with a trailing comma.
                                if (a > 0 && (a % CurrentOptions.OutputValuesPerLine) == 0)
                                    sw.WriteLine(",");
                                sw.Write((a % CurrentOptions.OutputValuesPerLine == 0) ? " " + CurrentOptions.GetValueOutput(compression.Dest[a]) : "," + CurrentOptions.GetValueOutput(compression.Dest[a]));
                            }
                            // Closes the array after the last value, which is written without a
                            // trailing separator.
                            sw.WriteLine("};");
                        }
                    }
                    else
                    {
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                sw.WriteLine("// Sprite {0}-{1} pattern 1", ss.Name, sd.Name);
                                sw.WriteLine("const byte {0}_{1}[] = {{", ss.Name, sd.LabelName);
                                string layerBytes = sd.GetLayerBytes(0);
                                for (int a = 0; a < layerBytes.Length; a += 2)
                                {
                                    if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.Write(((a == 0) ? " " : ",\n ") );
                                    sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                }
                                if (!sd.SingleColour)
                                {
                                    // Closes the first layer's array and opens a second array
                                    // named with a _2 suffix. Each layer becomes its own C array
                                    // instead of one combined block.
                                    sw.Write("}};\n// Sprite {0}-{1} pattern 2\n", ss.Name, sd.Name);
                                    sw.WriteLine("const byte {0}_{1}_2[] = {{", ss.Name, sd.LabelName);
                                    layerBytes = sd.GetLayerBytes(1);
                                    for (int a = 0; a < layerBytes.Length; a += 2)
                                    {
                                        if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                            sw.Write(((a == 0) ? " " : ",\n "));
                                        sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                    }
                                }
                                // Closes whichever array is open: the only one for a single-colour
                                // sprite, or the _2 array for a two-colour sprite.
                                sw.WriteLine("};");
                            }
                        }
                    }
                    // Tilesets
                    if (Tilesets.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine("/***************************************");
                        sw.WriteLine("; {0} Tileset definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine("***************************************/");
                        sw.WriteLine("");
                        foreach (Tileset ts in Tilesets)
                        {
                            if (!CurrentOptions.CompressTilesets)
                            {
                                sw.WriteLine("// Tileset {0} - Patterns", ts.Name);
                                sw.WriteLine("const byte {0}_PAT[] {{", ts.LabelName);

                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write(" ");
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    // The comma after each tile's bytes joins the tiles inside one
                                    // array. The last tile also gets one, so the array ends with a
                                    // trailing comma before '};', which C initialisers accept.
                                    sw.Write(", // {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("};");
                                sw.WriteLine("// Tileset {0} - Colour Data", ts.Name);
                                sw.WriteLine("const byte {0}_COL[] {{", ts.LabelName);

                                index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write(" ");
                                    string val = t.GetColourBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    sw.Write(", // {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("};");
                            }
                            // Compressed
                            else
                            {
                                sw.WriteLine("");
                                // A blank line is written here in C, before the buffer is built,
                                // while the other languages write it just before the header.
                                // Either way one empty line comes before each compressed tileset.
                                byte[] tilePatterns = new byte[ts.Tiles.Length * 8];
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].Data.CopyTo(tilePatterns, a * 8);
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(tilePatterns);

                                sw.WriteLine("// Tileset {0} - Patterns ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("const byte {0}_PAT_{1}[] {{", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine(",");
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                sw.WriteLine("};");
                                // Colours
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].GetColourBytesArray().CopyTo(tilePatterns, a * 8);
                                compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                compressedLength = compress.Compress(tilePatterns);
                                sw.WriteLine("// Tileset {0} - Colour Data ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("const byte {0}_COL_{1}[] {{", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine(",");
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                sw.WriteLine("};");
                            }
                        }
                    }

                    // Screen Layouts
                    if (ScreenLayouts.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine("/***************************************");
                        sw.WriteLine("; {0} Screen Layout Definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine("***************************************/");
                        sw.WriteLine("");
                        foreach (ScreenLayout sl in ScreenLayouts)
                        {
                            if (!CurrentOptions.CompressScreenLayouts)
                            {
                                sw.WriteLine("// Screen Layout {0}", sl.Name);
                                sw.WriteLine("const byte SL_{0}[] {{", sl.LabelName);

                                int index = 0;
                                for (int y = 0; y < 24; y++)
                                {
                                    sw.Write(" ");
                                    for (int x = 0; x < 32; x++)
                                        sw.Write((x == 0 ? "" : ",") + CurrentOptions.GetValueOutput((byte)sl.Data[x, y]));
                                    // Each row ends with a comma so the 24 rows join into one
                                    // initialiser. The last row leaves a trailing comma, which C
                                    // allows.
                                    sw.Write(", // {0:000}", index++);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("};");
                            }
                            // Compressed
                            else
                            {
                                sw.WriteLine("");
                                // The same row-major 32 × 24 flattening as in the BASIC branch, so
                                // compressed layouts match across output languages.
                                byte[] screenData = new byte[768];
                                for (int y = 0; y < 24; y++)
                                    for (int x = 0; x < 32; x++)
                                        screenData[y * 32 + x] = (byte)sl.Data[x, y];
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(screenData);

                                sw.WriteLine("// Screen Layout {0} ({1}) - Length: {2}", sl.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("const byte SL_{0}_{1}[] {{", sl.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine(",");
                                    // The same grouping rule as the other compressed blocks, with
                                    // a comma written at each line break so values stay separated.
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0? " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                sw.WriteLine("};");
                            }
                        }
                    }
                }
                // Assembler
                else if (ft == FileType.Asm)
                {
                    // Set the Options in the parameter class
                    CurrentOptions.OutputLanguage = Options.OutputLanguages.Assembler;
                    // Output
                    sw.WriteLine(";***************************************");
                    sw.WriteLine("; {0} Sprite definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                    sw.WriteLine(";***************************************");
                    sw.WriteLine("");
                    if (CurrentOptions.CompressSprites)
                    {
                        // Each sprite set is treated as a separate block
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            int capacity = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                                capacity += 32 + (sd.SingleColour ? 0 : 32);
                            var spriteBytes = new byte[capacity];
                            int spriteIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                string data = sd.Data;
                                for (int a = 0; a < data.Length; a += 2)
                                    spriteBytes[spriteIndex++] = byte.Parse(data.Substring(a, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                            // Compress the data
                            var compression = Options.CreateCompression(CurrentOptions.CompressionType);
                            int compressedLength = compression.Compress(spriteBytes);
                            // Output the compressed data as bytes
                            sw.WriteLine("; Sprite Patterns {0}-{1} - Length: {2}", ss.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                            // The assembler header comment includes the set name, while the BASIC
                            // and C compressed headers leave it out. The label still carries the
                            // set name in every language.
                            sw.WriteLine("SPRITE_PATTERNS_{0}_{1}:", ss.Name, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                            for (int a = 0; a < compressedLength; a++)
                            {
                                if (a > 0 && (a % CurrentOptions.OutputValuesPerLine) == 0)
                                    sw.WriteLine();
                                sw.Write((a % CurrentOptions.OutputValuesPerLine == 0) ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compression.Dest[a]) : "," + CurrentOptions.GetValueOutput(compression.Dest[a]));
                            }
                            sw.WriteLine("");
                        }
                    }
                    else
                    {
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            int patternIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                sw.WriteLine("{0}_{1}:", ss.Name, sd.LabelName);
                                sw.WriteLine("; Sprite {0}-{1} pattern 1 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                // Increases by 4 for each layer, the same as in the BASIC branch:
                                // four 8-byte slots for each 32-byte pattern.
                                patternIndex += 4;
                                string layerBytes = sd.GetLayerBytes(0);
                                for (int a = 0; a < layerBytes.Length; a += 2)
                                {
                                    if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.Write(((a == 0) ? "" : "\n") + "   " + CurrentOptions.OutputCommandText + " ");
                                    sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                }
                                if (!sd.SingleColour)
                                {
                                    sw.Write("\n; Sprite {0}-{1} pattern 2 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                    patternIndex += 4;
                                    layerBytes = sd.GetLayerBytes(1);
                                    for (int a = 0; a < layerBytes.Length; a += 2)
                                    {
                                        if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                            sw.Write("\n" + "   " + CurrentOptions.OutputCommandText + " ");
                                        sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                    }
                                }
                                sw.WriteLine("");
                            }
                        }
                    }
                    // Tilesets
                    if (Tilesets.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine(";***************************************");
                        sw.WriteLine("; {0} Tileset definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine(";***************************************");
                        sw.WriteLine("");
                        foreach (Tileset ts in Tilesets)
                        {
                            if (!CurrentOptions.CompressTilesets)
                            {
                                sw.WriteLine("; Tileset {0} - Patterns", ts.Name);
                                sw.WriteLine("{0}_PAT:", ts.LabelName);

                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    sw.Write(" ; {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("");
                                sw.WriteLine("; Tileset {0} - Colour Data", ts.Name);
                                sw.WriteLine("{0}_COL:", ts.LabelName);

                                index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    string val = t.GetColourBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    sw.Write(" ; {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                            }
                            // Compressed
                            else
                            {
                                byte[] tilePatterns = new byte[ts.Tiles.Length * 8];
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].Data.CopyTo(tilePatterns, a * 8);
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(tilePatterns);

                                sw.WriteLine("");
                                sw.WriteLine("; Tileset {0} - Patterns ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("{0}_PAT_{1}:", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                // Colours
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].GetColourBytesArray().CopyTo(tilePatterns, a * 8);
                                compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                compressedLength = compress.Compress(tilePatterns);
                                sw.WriteLine("");
                                sw.WriteLine("; Tileset {0} - Colour Data ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("{0}_COL_{1}:", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                            }
                        }
                    }

                    // Screen Layouts
                    if (ScreenLayouts.Count > 0)
                    {
                        sw.WriteLine("");
                        sw.WriteLine(";***************************************");
                        sw.WriteLine("; {0} Screen Layout Definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine(";***************************************");
                        sw.WriteLine("");
                        foreach (ScreenLayout sl in ScreenLayouts)
                        {
                            if (!CurrentOptions.CompressScreenLayouts)
                            {
                                sw.WriteLine("; Screen Layout {0}", sl.Name);
                                sw.WriteLine("SL_{0}:", sl.LabelName);

                                int index = 0;
                                for (int y = 0; y < 24; y++)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    for (int x = 0; x < 32; x++)
                                        sw.Write((x == 0 ? "" : ",") + CurrentOptions.GetValueOutput((byte)sl.Data[x, y]));
                                    sw.Write(" ; {0:000}", index++);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("");
                            }
                            // Compressed
                            else
                            {
                                byte[] screenData = new byte[768];
                                for (int y = 0; y < 24; y++)
                                    for (int x = 0; x < 32; x++)
                                        screenData[y * 32 + x] = (byte)sl.Data[x, y];
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(screenData);

                                sw.WriteLine("");
                                sw.WriteLine("; Screen Layout {0} ({1}) - Length: {2}", sl.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("SL_{0}_{1}:", sl.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                sw.WriteLine("");
                            }
                        }
                    }
                }
                // XML
                else
                {
                    // The XML form is the only one that records editor state, such as the
                    // animation group, timing, markers and background colour, along with the data.
                    // The export forms write graphics data only.
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                    // The attribute values are written without escaping. The background is written
                    // as the integer value of the selected colour.
                    sw.WriteLine("<SpriteEditor animation=\"{0}\" animationtiming=\"{1}\" displaymarkers=\"{2}\" background=\"{3}\">", cbAnimationGroup.Text, upAnimationTiming.Value, cbDisplayMarkers.Checked, (int)colourSelectionBackground.SelectedColour);
                    foreach (SpriteSet ss in _spriteSets)
                        ss.SaveToFile(sw);
                    // Tilesets
                    sw.WriteLine("<TileSets>");
                    foreach (Tileset ts in Tilesets)
                        ts.SaveToFile(sw);
                    sw.WriteLine("</TileSets>");
                    // Screen Layouts
                    sw.WriteLine("<ScreenLayouts>");
                    foreach (ScreenLayout sl in ScreenLayouts)
                        sl.SaveToFile(sw);
                    sw.WriteLine("</ScreenLayouts>");
                    sw.WriteLine("</SpriteEditor>");

                    // Writing to a new file, so clear the undo list and set the title
                    _spriteChanges.Clear();
                    undoToolStripMenuItem.Enabled = false;
                    // Records the saved path as the current project file, and the title is
                    // refreshed from it.
                    _filename = name;
                    SetTitle();
                    // Move or insert the file in the recent file list
                    if (_recentFileList.Contains(_filename))
                        _recentFileList.Remove(_filename);
                    _recentFileList.Insert(0, _filename); // It'll already be removed
                    // Caps the list at 10 by dropping the oldest entry, at index 10, after the
                    // insert. The list can only go one over the cap per save, so one removal is
                    // enough.
                    if (_recentFileList.Count > 10) // So no more than 10 items
                        _recentFileList.RemoveAt(10);
                }
                // Finished writing
                sw.Close();
            }
            // Runs only after a successful write, because an exception before this line skips the
            // reset.
            Cursor.Current = Cursors.Default;
        }
    }
}
