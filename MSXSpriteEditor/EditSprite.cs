/*
 * Runs the main window of an editor for sprites, 8x8 tiles and 32x24 screen layouts. The whole
 * project is kept in lists on the form: sprite sets, tilesets and screen layouts. The sprite being
 * edited is held in _spriteDef, and a 2x2 tile design is mapped to four slots of the current
 * tileset. Mouse and button handlers change this shared state, usually after MarkChange has pushed
 * an undo copy of the sprite, and then invalidate the views that draw from it. Save writes the
 * project either as XML or as CVBasic, C or assembler data, compressed or not as the Options say.
 * Init must run before the handlers, since many of them index _spriteSets[CurrentSpriteSet] or
 * Tilesets[CurrentTileset].
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MSXData;
using MSXControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Media;
using System.Security;
using System.Text.RegularExpressions;

namespace MSXSpriteEditor
{
    /// <summary>
    /// The main window.
    /// </summary>
    public partial class EditSprite : System.Windows.Forms.Form
    {
        /// <summary>
        /// The output choices that Save, UpdateHexDisplay and WriteTileset format with. They are
        /// loaded from the settings in EditSprite_Load, and Save sets OutputLanguage to the
        /// language it writes. The Sprite Data text and the clipboard export therefore follow the
        /// last export made.
        /// </summary>
        public Options CurrentOptions { get; } = new Options();

        /// <summary>
        /// The application's saved settings, read and written for the window place, the recent file
        /// list and the palette window place.
        /// </summary>
        readonly Properties.Settings _config = Properties.Settings.Default;

        // Sprites: the sets, the one shown and the sprite being edited, with its undo list
        readonly List<SpriteSet> _spriteSets = new List<SpriteSet>();
        /// <summary>
        /// Index into _spriteSets of the set shown in the sprite list and the previews. The sprite
        /// handlers read _spriteSets[CurrentSpriteSet], so it must stay in range.
        /// </summary>
        int CurrentSpriteSet { get; set; }
        /// <summary>
        /// Index of the edited sprite within the current set. UpdateSpriteList selects its node and
        /// enables the move buttons from it.
        /// </summary>
        int _currentSprite;
        /// <summary>
        /// The sprite that the grid, the previews and the Sprite Data text draw from. Init points
        /// it at the first sprite of the first set.
        /// </summary>
        SpriteDefinition _spriteDef;
        /// <summary>
        /// Undo snapshots: MarkChange adds a copy of _spriteDef before an edit. Init and an XML
        /// save empty the list and disable Undo.
        /// </summary>
        readonly List<SpriteDefinition> _spriteChanges = new List<SpriteDefinition>();

        /// <summary>
        /// The file last saved as XML, empty for a new project. Saving as CVBasic, C or assembler
        /// leaves it unchanged.
        /// </summary>
        string _filename = "";
        /// <summary>
        /// Newest first, trimmed to 10 by each XML save, and seeded from the settings at load.
        /// </summary>
        readonly List<string> _recentFileList = new List<string>();

        // Character sets: the sets, the one shown, the four tiles of the 16x16 design and the
        // slots of the set they map to
        public List<Tileset> Tilesets { get; } = new List<Tileset>();
        /// <summary>
        /// Index into Tilesets of the set shown in both character set views and read by the design
        /// mapping.
        /// </summary>
        int CurrentTileset { get; set; }
        /// <summary>
        /// The four tiles of the design grid: 0 top-left, 1 top-right, 2 bottom-left and 3
        /// bottom-right, so tile = column + row * 2.
        /// </summary>
        readonly Tileset.Tile[] _designTiles = new Tileset.Tile[4];
        /// <summary>
        /// For each design tile, the slot of the current tileset it is loaded from and sent to.
        /// Init maps design tile i to slot i.
        /// </summary>
        readonly short[] _currentPatterns = new short[4];
        /// <summary>
        /// Which design tile, 0 to 3, the tile title, the swaps and the red outline act on.
        /// </summary>
        int _selectedCurrentPattern;

        /// <summary>
        /// Each layout names three tilesets, one for each 8-row band, by index into Tilesets.
        /// </summary>
        public List<ScreenLayout> ScreenLayouts { get; } = new List<ScreenLayout>();

        /// <summary>
        /// Reads and writes the settings value directly, so the settings object holds the new place
        /// as soon as it is set.
        /// </summary>
        System.Drawing.Point PaletteWindowLocation
        {
            get { return _config.PaletteWindowLocation; }
            set { _config.PaletteWindowLocation = value; }
        }

        /// <summary>
        /// Only builds the controls; the project itself is created by Init, which EditSprite_Load
        /// runs last.
        /// </summary>
        public EditSprite()
        {
            InitializeComponent();
        }

        private void EditSprite_Load(object sender, EventArgs e)
        {
            // The options are read before anything is drawn, so the first Sprite Data text is
            // formatted with them.
            CurrentOptions.LoadFromConfig();
            // A size of 0, 0 means no window has been saved yet, so the designer's place stays.
            if (_config.MainWindowSize.Width > 0 && _config.MainWindowSize.Height > 0)
            {
                Location = _config.MainWindowLocation;
                Size = _config.MainWindowSize;
                // Checks the restored place against the connected screens, passing the restored
                // width and height.
                ScreenOperations.IsWindowOnAnyScreen(this, (short)Width, (short)Height, true);
            }
            // A value that was never saved is null, so on a first run the recent list simply stays
            // empty.
            if (_config.RecentFileList != null)
                _recentFileList.AddRange(_config.RecentFileList.Cast<string>());
            // The palette window opens where it was left last time.
            colourSelection1.ColourSelectionWindowLocation = PaletteWindowLocation;

            // Both character set views show one item for each of the 256 tiles of a set.
            for (int i = 0; i < 256; i++)
            {
                // Items are named by three-digit number, so 5 becomes "005".
                // pbScreenLayout_MouseDown takes an item's index as the tile number, so item i
                // stands for tile i.
                currentCharset.Items.Add(i.ToString("000"));
                lvCurrentCharacterSet.Items.Add(i.ToString("000"));
            }
            // The demo tunes are listed before the project starts, so cbDemoMusic is filled by the
            // time Init runs.
            LoadDemoMusic();
            Init();
        }

        /// <summary>
        /// Starts a new project: one sprite set with its first sprite, one tileset and no screen
        /// layouts.
        /// </summary>
        private void Init()
        {
            // Leaves exactly one sprite set, and points both indices at 0 before UpdateSpriteList
            // reads them.
            _spriteSets.Clear();
            _spriteSets.Add(new SpriteSet());
            CurrentSpriteSet = 0;
            _currentSprite = 0;
            _spriteDef = _spriteSets[0].Sprites[0];
            // A new project starts with nothing to undo.
            _spriteChanges.Clear();
            undoToolStripMenuItem.Enabled = false;

            Tilesets.Clear();
            Tilesets.Add(new Tileset());
            CurrentTileset = 0;
            // Design tile i maps to slot i, so the design starts on slots 0 to 3 of the new
            // tileset.
            for (short i = 0; i < 4; i++)
            {
                _designTiles[i] = new Tileset.Tile();
                _currentPatterns[i] = i;
            }
            _selectedCurrentPattern = 0;

            // The file name is cleared as well, so the title and the next save treat this as a new
            // project.
            ScreenLayouts.Clear();
            _filename = "";
            // The lists are rebuilt only once every index they read has been reset to 0.
            UpdateSpriteList();
            RefreshEverything(true);
        }

        private void tsLink_Click(object sender, EventArgs e)
        {
            // The address opened is the link's own text.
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
                Process.Start("xdg-open", address);
            else
                Process.Start(address);
        }

        private void MenuMain_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Saves a file in the particular filetype detected or set.
        /// </summary>
        void Save(string name, FileType ft)
        {
            // The wait cursor covers the whole write and is put back after the writer has closed.
            Cursor.Current = Cursors.WaitCursor;
            // Creating the writer replaces any existing file of that name. Exactly one of the four
            // branches below writes its content, chosen by ft.
            using (StreamWriter sw = new StreamWriter(name))
            {
                // CVBasic
                if (ft == FileType.CVBasic)
                {
                    // Set the Options in the parameter class
                    CurrentOptions.OutputLanguage = Options.OutputLanguages.CVBasic;
                    // Output
                    sw.WriteLine("' " + Path.GetFileNameWithoutExtension(name).Replace('.', ' ') + " Sprite definitions");
                    // The heading just written names the output after the file name without its
                    // extension, with dots turned into spaces: "my.sprites.bas" gives "my
                    // sprites".
                    sw.WriteLine("");
                    // When compressed, each set becomes one block holding all its sprites' bytes.
                    // Otherwise each sprite gets its own label, and each of its layers gets its
                    // own lines.
                    if (CurrentOptions.CompressSprites)
                    {
                        // Each sprite set is treated as a separate block
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Buffer size is 32 bytes per sprite, plus 32 more for a two-colour
                            // one. A set of three sprites, two of them two-colour, needs 3 * 32 +
                            // 2 * 32 = 160 bytes.
                            int capacity = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                                capacity += 32 + (sd.SingleColour ? 0 : 32);
                            var spriteBytes = new byte[capacity];
                            int spriteIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                // Data is read as hex, two digits to a byte. The sprites are
                                // packed one after another in set order.
                                string data = sd.Data;
                                for (int a = 0; a < data.Length; a += 2)
                                    spriteBytes[spriteIndex++] = byte.Parse(data.Substring(a, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                            // Compress the data
                            var compression = Options.CreateCompression(CurrentOptions.CompressionType);
                            // Compress returns the number of bytes it produced; only that many are
                            // read back from Dest.
                            int compressedLength = compression.Compress(spriteBytes);
                            // Output the compressed data as bytes
                            sw.WriteLine("' Sprite Patterns {0} - Length: {1}", CurrentOptions.CompressionType.ToString(), compressedLength);
                            // The label joins the set name with the compression's display name, so
                            // each set and each method gives a different label.
                            sw.WriteLine("SPRITE_PATTERNS_{0}_{1}:", ss.Name, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                            // Each line holds OutputValuesPerLine values. A line break comes
                            // before every multiple of that count, and only the first value of a
                            // line carries the indent and the data command; the others are led by
                            // a comma. With 8 per line, values 0 to 7 share a line and value 8
                            // starts the next.
                            for (int a = 0; a < compressedLength; a++)
                            {
                                if (a > 0 && (a % CurrentOptions.OutputValuesPerLine) == 0)
                                    sw.WriteLine();
                                sw.Write((a % CurrentOptions.OutputValuesPerLine == 0) ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compression.Dest[a]) : "," + CurrentOptions.GetValueOutput(compression.Dest[a]));
                            }
                            // Ends the last data line of the block.
                            sw.WriteLine("");
                        }
                    }
                    else
                    {
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Pattern numbers start again at 0 for each set.
                            int patternIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                // The label joins the set name and the sprite's label. The comment
                                // after it gives the pattern number of the first layer.
                                sw.WriteLine("{0}_{1}:", ss.Name, sd.LabelName);
                                sw.WriteLine("' Sprite {0}-{1} pattern 1 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                // Each layer written moves the number on by 4. After a two-colour
                                // first sprite, the second sprite's first layer is pattern 8.
                                patternIndex += 4;
                                // Layer 0 comes back as hex digits, two to a value.
                                string layerBytes = sd.GetLayerBytes(0);
                                // a counts hex digits, so a / 2 is the value's index. A value that
                                // opens a line gets the indent and command, with a line break
                                // before it except for the very first. A value that closes a line,
                                // where (a + 2) / 2 is a multiple of the count, gets no comma.
                                for (int a = 0; a < layerBytes.Length; a += 2)
                                {
                                    if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.Write(((a == 0) ? "" : "\n") + "   " + CurrentOptions.OutputCommandText + " ");
                                    sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                }
                                // A single-colour sprite has one layer, so the second layer is
                                // written only for two colours.
                                if (!sd.SingleColour)
                                {
                                    // Uses Write with a leading break, because the first layer's
                                    // last line is still open.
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
                                // Ends the sprite's last data line.
                                sw.WriteLine("");
                            }
                        }
                    }
                    // Tilesets
                    if (Tilesets.Count > 0)
                    {
                        // The tileset section follows the sprites, under its own heading.
                        sw.WriteLine("");
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("' {0} Tileset definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                        sw.WriteLine("'***************************************");
                        sw.WriteLine("");
                        foreach (Tileset ts in Tilesets)
                        {
                            // Uncompressed, each tileset gives a pattern table and then a colour
                            // table. Each has one line per tile, ending with the tile's number and
                            // any name as a comment.
                            if (!CurrentOptions.CompressTilesets)
                            {
                                sw.WriteLine("' Tileset {0} - Patterns", ts.Name);
                                sw.WriteLine("{0}_PAT:", ts.LabelName);

                                // Counts tiles for the trailing comment, printed with three
                                // digits: tile 7 gives " ' 007".
                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    // The tile's pattern as hex digits. Values are separated by
                                    // commas, with none after the last.
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    sw.Write(" ' {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("");
                                sw.WriteLine("' Tileset {0} - Colour Data", ts.Name);
                                sw.WriteLine("{0}_COL:", ts.LabelName);

                                // Numbering restarts for the colour table, so pattern line i and
                                // colour line i belong to the same tile.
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
                                // Compressed, the patterns of all tiles are packed eight bytes
                                // each, tile a at offset a * 8, so tile 3 fills bytes 24 to 31.
                                byte[] tilePatterns = new byte[ts.Tiles.Length * 8];
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].Data.CopyTo(tilePatterns, a * 8);
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(tilePatterns);

                                // A blank line separates this block from what was written before
                                // it.
                                sw.WriteLine("");
                                sw.WriteLine("' Tileset {0} - Patterns ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("{0}_PAT_{1}:", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                // Same line layout as the compressed sprite blocks.
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine();
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? "   " + CurrentOptions.OutputCommandText + " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                // Colours
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].GetColourBytesArray().CopyTo(tilePatterns, a * 8);
                                // The pattern buffer is reused: each tile's colour bytes are
                                // copied to the same offset as its pattern, and a fresh compressor
                                // packs the colour table.
                                compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                compressedLength = compress.Compress(tilePatterns);
                                // Ends the pattern block's open last line before the colour
                                // heading.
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
                            // Uncompressed, a layout is written as 24 lines of 32 values, one line
                            // per screen row, with the row number as a comment.
                            if (!CurrentOptions.CompressScreenLayouts)
                            {
                                sw.WriteLine("' Screen Layout {0}", sl.Name);
                                sw.WriteLine("SL_{0}:", sl.LabelName);

                                // Counts rows for the trailing comment.
                                int index = 0;
                                for (int y = 0; y < 24; y++)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    // Each cell is cast to byte. An empty cell, held as -1, comes
                                    // out as 255 in C#'s default unchecked context.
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
                                // Packs the layout row by row, 32 bytes to a row. Cell (3, 1) goes
                                // to byte 1 * 32 + 3 = 35, and the 24 rows fill 768 bytes.
                                byte[] screenData = new byte[768];
                                for (int y = 0; y < 24; y++)
                                    for (int x = 0; x < 32; x++)
                                        screenData[y * 32 + x] = (byte)sl.Data[x, y];
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                // The whole screen is compressed as one block.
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
                                // Ends the last line of the compressed layout.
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
                    // The heading sits inside a C block comment. Its inner line starts with ';',
                    // as in the assembler heading.
                    sw.WriteLine("; {0} Sprite definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                    sw.WriteLine("***************************************/");
                    sw.WriteLine("");
                    // Same packing as the CVBasic branch, but each block is written as a C byte
                    // array.
                    if (CurrentOptions.CompressSprites)
                    {
                        // Each sprite set is treated as a separate block
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Same sizing: 32 bytes per sprite and 64 for a two-colour one.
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
                            // The doubled brace in the format string writes one literal '{'.
                            sw.WriteLine("const byte SPRITE_PATTERNS_{0}_{1}[] {{", ss.Name, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                            // C lines have no data command. A line break is written with a comma
                            // in front of it, because the value that ends a line gets none, and
                            // each new line starts with a space.
                            for (int a = 0; a < compressedLength; a++)
                            {
                                if (a > 0 && (a % CurrentOptions.OutputValuesPerLine) == 0)
                                    sw.WriteLine(",");
                                sw.Write((a % CurrentOptions.OutputValuesPerLine == 0) ? " " + CurrentOptions.GetValueOutput(compression.Dest[a]) : "," + CurrentOptions.GetValueOutput(compression.Dest[a]));
                            }
                            // Closes the array after its last value.
                            sw.WriteLine("};");
                        }
                    }
                    else
                    {
                        foreach (SpriteSet ss in _spriteSets)
                        {
                            // Uncompressed, each layer is its own array, and the second layer's
                            // name ends in "_2".
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                sw.WriteLine("// Sprite {0}-{1} pattern 1", ss.Name, sd.Name);
                                // The array name joins the set name and the sprite's label.
                                sw.WriteLine("const byte {0}_{1}[] = {{", ss.Name, sd.LabelName);
                                string layerBytes = sd.GetLayerBytes(0);
                                for (int a = 0; a < layerBytes.Length; a += 2)
                                {
                                    // As in CVBasic, a / 2 is the value's index. A later line
                                    // opens with a comma and a break, in place of the comma that
                                    // the previous line's last value left off.
                                    if ((a / 2) % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.Write(((a == 0) ? " " : ",\n ") );
                                    sw.Write(CurrentOptions.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % CurrentOptions.OutputValuesPerLine == 0 ? "" : ","));
                                }
                                if (!sd.SingleColour)
                                {
                                    // Closes the first array and writes the comment for the second
                                    // in one call.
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
                                // Closes whichever array is open: the first layer's for one
                                // colour, the second's for two.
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
                                // The tiles of a set form one array. Every tile line ends in a
                                // comma, so the next tile's values continue it.
                                sw.WriteLine("const byte {0}_PAT[] {{", ts.LabelName);

                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write(" ");
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    // Example: tile 7 named "wall" ends with ", // 007 wall".
                                    sw.Write(", // {0:000}", index++);
                                    if (!string.IsNullOrEmpty(t.Name))
                                        sw.Write(" {0}", t.Name);
                                    sw.WriteLine("");
                                }
                                // Closes the pattern array before the colour array is opened.
                                sw.WriteLine("};");
                                sw.WriteLine("// Tileset {0} - Colour Data", ts.Name);
                                sw.WriteLine("const byte {0}_COL[] {{", ts.LabelName);

                                // Numbering restarts, so colour line i matches pattern line i.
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
                                // Packed eight bytes to a tile, as in the CVBasic branch.
                                byte[] tilePatterns = new byte[ts.Tiles.Length * 8];
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].Data.CopyTo(tilePatterns, a * 8);
                                var compress = Options.CreateCompression(CurrentOptions.CompressionType);
                                int compressedLength = compress.Compress(tilePatterns);

                                sw.WriteLine("// Tileset {0} - Patterns ({1}) - Length: {2}", ts.Name, CurrentOptions.CompressionType.ToString(), compressedLength);
                                sw.WriteLine("const byte {0}_PAT_{1}[] {{", ts.LabelName, EnumHelper<Options.CompressionTypes>.GetDisplayValue(CurrentOptions.CompressionType));
                                // Same line layout as the compressed C sprite arrays.
                                for (int a = 0; a < compressedLength; a++)
                                {
                                    if (a > 0 && a % CurrentOptions.OutputValuesPerLine == 0)
                                        sw.WriteLine(",");
                                    sw.Write(a % CurrentOptions.OutputValuesPerLine == 0 ? " " + CurrentOptions.GetValueOutput(compress.Dest[a]) : ("," + CurrentOptions.GetValueOutput(compress.Dest[a])));
                                }
                                // Closes the pattern array before the colour block.
                                sw.WriteLine("};");
                                // Colours
                                for (int a = 0; a < ts.Tiles.Length; a++)
                                    ts.Tiles[a].GetColourBytesArray().CopyTo(tilePatterns, a * 8);
                                // A fresh compressor packs the colour bytes, which were copied
                                // over the same buffer.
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
                                // All 24 rows of a layout form one array.
                                sw.WriteLine("const byte SL_{0}[] {{", sl.LabelName);

                                int index = 0;
                                for (int y = 0; y < 24; y++)
                                {
                                    sw.Write(" ");
                                    for (int x = 0; x < 32; x++)
                                        sw.Write((x == 0 ? "" : ",") + CurrentOptions.GetValueOutput((byte)sl.Data[x, y]));
                                    // Each row line ends in a comma so the next row continues the
                                    // array, followed by the row number as a comment.
                                    sw.Write(", // {0:000}", index++);
                                    sw.WriteLine("");
                                }
                                sw.WriteLine("};");
                            }
                            // Compressed
                            else
                            {
                                sw.WriteLine("");
                                // Packed row by row, as in the CVBasic branch.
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
                    // Assembler headings and comments start with ';'.
                    sw.WriteLine("; {0} Sprite definitions", Path.GetFileNameWithoutExtension(name).Replace('.', ' '));
                    sw.WriteLine(";***************************************");
                    sw.WriteLine("");
                    // Same blocks as in the CVBasic branch; here the comment before each block
                    // also names the set.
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
                            // Pattern numbers count as in CVBasic: 4 per layer, restarting for
                            // each set.
                            int patternIndex = 0;
                            foreach (SpriteDefinition sd in ss.Sprites)
                            {
                                sw.WriteLine("{0}_{1}:", ss.Name, sd.LabelName);
                                sw.WriteLine("; Sprite {0}-{1} pattern 1 ... Pattern No: {2}", ss.Name, sd.Name, patternIndex);
                                // Each layer written moves the number on by 4.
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
                                // Label lines end in a colon, as in CVBasic; only the comment
                                // marker differs.
                                sw.WriteLine("{0}_PAT:", ts.LabelName);

                                int index = 0;
                                foreach (Tileset.Tile t in ts.Tiles)
                                {
                                    sw.Write("   " + CurrentOptions.OutputCommandText + " ");
                                    string val = t.GetPatternBytes();
                                    for (int a = 0; a < val.Length; a += 2)
                                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                                    // The tile number follows a ';' comment.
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
                                // Packed eight bytes to a tile, as in the other branches.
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
                                // Packed row by row, 32 bytes to a row.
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
                    // The XML branch writes the whole project. It is also the only branch that
                    // resets the undo list, the file name and the recent list.
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                    // The animation group is escaped for XML. The background is written as the
                    // integer value of the selected colour.
                    sw.WriteLine("<SpriteEditor animation=\"{0}\" animationtiming=\"{1}\" displaymarkers=\"{2}\" background=\"{3}\">", SecurityElement.Escape(cbAnimationGroup.Text), upAnimationTiming.Value, cbDisplayMarkers.Checked, (int)colourSelectionBackground.SelectedColour);
                    // Sprite sets, tilesets and layouts each write their own elements through
                    // SaveToFile, in list order. That is the order a layout's tileset indices
                    // refer to.
                    foreach (SpriteSet ss in _spriteSets)
                        ss.SaveToFile(sw);
                    // Tilesets
                    sw.WriteLine("<TileSets>");
                    // Tilesets are written between the TileSets tags, in list order.
                    foreach (Tileset ts in Tilesets)
                        ts.SaveToFile(sw);
                    sw.WriteLine("</TileSets>");
                    // Screen Layouts
                    sw.WriteLine("<ScreenLayouts>");
                    foreach (ScreenLayout sl in ScreenLayouts)
                        sl.SaveToFile(sw);
                    sw.WriteLine("</ScreenLayouts>");
                    // Closes the root element opened above.
                    sw.WriteLine("</SpriteEditor>");

                    // Writing to a new file, so clear the undo list and set the title
                    _spriteChanges.Clear();
                    // Undo is disabled along with clearing the list, so the menu matches its empty
                    // state.
                    undoToolStripMenuItem.Enabled = false;
                    // The title and later saves use this name.
                    _filename = name;
                    SetTitle();
                    // Move or insert the file in the recent file list
                    if (_recentFileList.Contains(_filename))
                        _recentFileList.Remove(_filename);
                    _recentFileList.Insert(0, _filename); // It'll already be removed
                    // A file already in the list moves to the front and the others shift down.
                    // When a new name makes 11 entries, the oldest, at index 10, is dropped.
                    if (_recentFileList.Count > 10) // So no more than 10 items
                        _recentFileList.RemoveAt(10);
                }
                // Finished writing
                sw.Close();
            }
            // Puts the normal pointer back after the file is closed.
            Cursor.Current = Cursors.Default;
        }

        #region Sprites

        // True from a press of the left or right button on the grid until its release
        bool _drawing;
        // The frame of the animation group shown in pbAnimation
        int _animationFrame;

        /// <summary>
        /// Shows the current sprite's name and group in their boxes, its colours in the slots and
        /// its Design Mode. Called when the whole sprite is replaced, not after each change: the
        /// Sprite Data text works SingleColour out again from the pixels drawn so far.
        /// </summary>
        private void InitSprite()
        {
            // The comparisons stop the boxes' TextChanged handlers from firing when the text
            // already matches; CbSpriteGroup_TextChanged would otherwise take an undo step.
            if (SpriteName.Text != _spriteDef.Name)
                SpriteName.Text = _spriteDef.Name;
            if (cbSpriteGroup.Text != _spriteDef.GroupName)
                cbSpriteGroup.Text = _spriteDef.GroupName;

            // Slot 0 shows the first colour. Slot 1 is set only in two-colour mode, where that
            // slot exists.
            colourSelection1.ColourList[0] = _spriteDef.Colour1.Name;
            if (_spriteDef.SingleColour)
            {
                // Checking a radio fires DesignMode1_CheckedChanged, which sets SingleColour again
                // and adjusts the number of slots. Nothing fires if the radio was already checked.
                designMode1.Checked = true;
            }
            else
            {
                designMode2.Checked = true;
                colourSelection1.ColourList[1] = _spriteDef.Colour2.Name;
            }
            // Setting ColourList does not repaint the slots.
            colourSelection1.Invalidate();
        }

        /// <summary>
        /// Repaints the changed part of the grid (all of it for an empty rectangle), the previews
        /// and the list, and refreshes the Sprite Data text.
        /// </summary>
        private void SpriteDesignChanged(Rectangle changed)
        {
            // The whole-sprite edits (shift, rotate, invert, mode) pass an empty rectangle and
            // repaint the full grid. A painted cell passes only its own square.
            if (changed.IsEmpty)
                sprite.Invalidate();
            else
                sprite.Invalidate(changed);
            // Every preview and list draws from _spriteDef or the set's sprites, so each one is
            // refreshed after any change.
            preview.Invalidate();
            pbMultiPreview.Invalidate();
            pbAnimation.Invalidate();
            UpdateSpriteList();
            UpdateGroupList();
            // The Sprite Data text is rebuilt in the current options.
            Hex.Lines = UpdateHexDisplay(CurrentOptions);
        }

        /// <summary>
        /// Pushes a copy of the current sprite onto the undo list.
        /// </summary>
        private void MarkChange()
        {
            // The copy is taken before the edit, so it holds the sprite as it was.
            SpriteDefinition copy = new SpriteDefinition(_spriteDef.SpriteSize);
            _spriteDef.CopyTo(copy);
            _spriteChanges.Push(copy);
            // Undo becomes available as soon as there is a snapshot.
            undoToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Gives the list one node for each sprite of the current set, titled as the sprite,
        /// selects the current sprite's node and sets the move buttons as SpriteList_AfterSelect
        /// does.
        /// </summary>
        private void UpdateSpriteList()
        {
            // The nodes are kept in step with this list, one node per sprite.
            List<SpriteDefinition> sprites = _spriteSets[CurrentSpriteSet].Sprites;

            // Nodes added, removed or selected here must not select another sprite.
            spriteList.AfterSelect -= SpriteList_AfterSelect;
            // Trims surplus nodes from the end: 5 nodes and 3 sprites removes nodes 4 and then 3.
            // The loop after it adds any missing nodes and renames a node only when its title
            // differs.
            while (spriteList.Nodes.Count > sprites.Count)
                spriteList.Nodes.RemoveAt(spriteList.Nodes.Count - 1);
            for (int i = 0; i < sprites.Count; i++)
            {
                if (i == spriteList.Nodes.Count)
                    spriteList.Nodes.Add(sprites[i].Title);
                else if (spriteList.Nodes[i].Text != sprites[i].Title)
                    spriteList.Nodes[i].Text = sprites[i].Title;
            }
            // When _currentSprite is past the end, the selection is left as it was.
            if (_currentSprite < sprites.Count)
                spriteList.SelectedNode = spriteList.Nodes[_currentSprite];
            // The handler is attached again only after every node change above.
            spriteList.AfterSelect += SpriteList_AfterSelect;

            // With three sprites and the last one current, Move Up is enabled and Move Down
            // disabled.
            bMoveUp.Enabled = _currentSprite > 0;
            bMoveDown.Enabled = _currentSprite < sprites.Count - 1;
        }

        /// <summary>
        /// Fills both group boxes with the group names the current set's sprites use.
        /// </summary>
        private void UpdateGroupList()
        {
            // Empty group names are dropped and each name appears once: sprites in groups "walk",
            // "walk", "" and "jump" give "walk" and "jump".
            string[] groups = _spriteSets[CurrentSpriteSet].Sprites.Select(s => s.GroupName).Where(g => !string.IsNullOrEmpty(g)).Distinct().ToArray();

            // Only the names that differ are removed or added, so the text being typed stays.
            foreach (ComboBox box in new[] { cbSpriteGroup, cbAnimationGroup })
            {
                // Names no sprite uses any more are removed, then new names are added at the end;
                // names in both are left alone. Each ToArray takes the list before Items changes,
                // since Items cannot change while it is being enumerated.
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
            // Comment marker by language: "//" for C, "'" for CVBasic and ";" for any other
            // language.
            string comment = options.OutputLanguage == Options.OutputLanguages.C ? "//" : options.OutputLanguage == Options.OutputLanguages.CVBasic ? "'" : ";";
            string setName = _spriteSets[CurrentSpriteSet].Name;

            _spriteDef.DetermineColours();
            // One pass for a single-colour sprite and two otherwise, using the SingleColour value
            // just worked out.
            for (short layer = 0; layer < (_spriteDef.SingleColour ? 1 : 2); layer++)
            {
                string layerBytes = _spriteDef.GetLayerBytes(layer);
                if (options.OutputType == Options.OutputOptionTypes.HexBlock)
                {
                    // HexBlock lines are bare: the first 32 hex digits, then the rest, with no
                    // comment or command.
                    lines.Add(layerBytes.Substring(0, 32));
                    lines.Add(layerBytes.Substring(32));
                    continue;
                }

                // Matches the comment Save writes for a sprite layer, without the pattern number.
                lines.Add(string.Format("{0} Sprite {1}-{2} pattern {3}", comment, setName, _spriteDef.Name, layer + 1));
                if (options.OutputLanguage == Options.OutputLanguages.C)
                    lines.Add(string.Format("const byte {0}_{1}{2}[] = {{", setName, _spriteDef.LabelName, layer == 0 ? "" : "_2"));
                for (int a = 0; a < layerBytes.Length; a += 2)
                {
                    // With perLine 8, values 0, 8, 16 and 24 each open a line.
                    if ((a / 2) % perLine == 0)
                    {
                        // C separates its lines with a comma and has no data command.
                        if (options.OutputLanguage == Options.OutputLanguages.C)
                        {
                            // The previous line's last value was written without a comma, so in C
                            // the comma is added when the next line opens.
                            if (a > 0)
                                lines[lines.Count - 1] += ",";
                            lines.Add(" ");
                        }
                        else
                            lines.Add("   " + options.OutputCommandText + " ");
                    }
                    // Appends the value to the open line, leaving the comma off when the next
                    // value will start a new line.
                    lines[lines.Count - 1] += options.GetValueOutput(layerBytes.Substring(a, 2)) + (((a + 2) / 2) % perLine == 0 ? "" : ",");
                }
                // Only C closes the layer's array.
                if (options.OutputLanguage == Options.OutputLanguages.C)
                    lines.Add("};");
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Moves the design dx, dy cells; the cells left behind become transparent.
        /// </summary>
        private void ShiftSprite(int dx, int dy)
        {
            // The undo snapshot is taken before any cell moves.
            MarkChange();
            int size = _spriteDef.SpriteSize;
            // Cells are read from a copy of the grid, so a cell that has already been moved is not
            // moved again.
            MSXColour[,] source = (MSXColour[,])_spriteDef.grid.Clone();
            // Each cell takes the one at (x - dx, y - dy). With dx = 1, cell 5 takes old cell 4,
            // and cell 0, with nothing to its left, becomes palette entry 0.
            for (int x = 0; x < size; x++)
            {
                for (int y = 0; y < size; y++)
                {
                    int fromX = x - dx, fromY = y - dy;
                    _spriteDef.grid[x, y] = (fromX < 0 || fromX >= size || fromY < 0 || fromY >= size) ?
                        (MSXColour)MSXColour.MSX1Palette[0] : source[fromX, fromY];
                }
            }
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void ShiftUp_Click(object sender, EventArgs e)
        {
            ShiftSprite(0, -1);
        }

        private void ShiftDown_Click(object sender, EventArgs e)
        {
            ShiftSprite(0, 1);
        }

        private void ShiftLeft_Click(object sender, EventArgs e)
        {
            ShiftSprite(-1, 0);
        }

        private void ShiftRight_Click(object sender, EventArgs e)
        {
            ShiftSprite(1, 0);
        }

        /// <summary>
        /// Turns the design about its centre, clockwise for a positive angle. Each cell takes the
        /// cell that turns onto it, or transparent where that falls outside the grid.
        /// </summary>
        private void RotateSprite(double degrees)
        {
            MarkChange();
            // Degrees to radians for Cos and Sin.
            double angle = degrees * Math.PI / 180;
            // The grid's centre in cell units: 8 for a 16-cell sprite.
            double centre = _spriteDef.SpriteSize / 2.0;
            MSXColour[,] source = (MSXColour[,])_spriteDef.grid.Clone();
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    // From the cell's centre back to the cell it came from; the rounding drops
                    // the error of Cos and Sin, which would move a centre lying on a cell edge.
                    double dx = x + 0.5 - centre, dy = y + 0.5 - centre;
                    // Example, 16 cells turned 90 degrees: cell (0, 0) has dx = dy = -7.5, which
                    // gives sx = floor(0.5) = 0 and sy = floor(15.5) = 15. The top-left cell
                    // therefore takes the bottom-left one, a clockwise turn on screen.
                    int sx = (int)Math.Floor(Math.Round(dx * Math.Cos(angle) + dy * Math.Sin(angle) + centre, 9));
                    int sy = (int)Math.Floor(Math.Round(dy * Math.Cos(angle) - dx * Math.Sin(angle) + centre, 9));
                    // At 45 degrees the corners come from outside the grid, and those cells clear.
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
            // The 90-degree item turns by 90, and any other sender turns by 45.
            RotateSprite(sender == rotateRight90 ? 90 : 45);
        }

        private void RotateLeft_Click(object sender, EventArgs e)
        {
            // The same choice as RotateRight_Click, with negative angles for an anticlockwise
            // turn.
            RotateSprite(sender == rotateLeft90 ? -90 : -45);
        }

        private void Hex_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole Sprite Data text.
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
                // The snapshot is taken first. StoreSprite and SetSprite with the same index then
                // reload the sprite, and SpriteDesignChanged refreshes the group lists with the
                // new name.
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
            // Example: 3 gives 300 ms. The interval is set only for positive values, because a
            // Windows Forms timer rejects an interval below 1.
            if (upAnimationTiming.Value > 0)
                animationTimer.Interval = (int)upAnimationTiming.Value * 100;
            animationTimer.Enabled = upAnimationTiming.Value > 0;
        }

        private void CopyOutput_Click(object sender, EventArgs e)
        {
            // Copies the Sprite Data text as shown, in the current output format.
            Clipboard.SetData(DataFormats.Text, Hex.Text);
        }

        /// <summary>
        /// Cells of the selected colour become transparent and transparent cells take that
        /// colour; cells of the other colour stay.
        /// </summary>
        private void invertSprite_Click(object sender, EventArgs e)
        {
            // One undo step covers the whole swap.
            MarkChange();
            // Example: with red selected, red cells clear, transparent cells turn red and blue
            // cells stay blue.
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
            // There is no set before the first.
            if (CurrentSpriteSet <= 0)
                return;
            // StoreSprite runs while CurrentSpriteSet still names the old set.
            StoreSprite();
            SetSpriteSet(CurrentSpriteSet - 1);
        }

        private void spriteSet_TextChanged(object sender, EventArgs e)
        {
            // The set is renamed as each character is typed.
            _spriteSets[CurrentSpriteSet].Name = spriteSet.Text;
        }

        /// <summary>
        /// Next on the last set starts a new set, named by its number as new sprites are.
        /// </summary>
        private void nextSpriteSet_Click(object sender, EventArgs e)
        {
            StoreSprite();
            // Example: with two sets and the second shown, Next adds "set_3" and shows it.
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
            // Sprites per row, each in a 32-pixel square: a 200-pixel box fits 6.
            int perRow = pbMultiPreview.Width / 32;
            List<SpriteDefinition> sprites = _spriteSets[CurrentSpriteSet].Sprites;
            // Sprite i sits at column i % perRow and row i / perRow. With 6 per row, sprite 7 is
            // drawn at (32, 32).
            for (int i = 0; i < sprites.Count; i++)
                e.Graphics.DrawImage(sprites[i].drawSprite(2), (i % perRow) * 32, (i / perRow) * 32);
        }

        private void pbMultiPreview_MouseDown(object sender, MouseEventArgs e)
        {
            // The reverse of the paint layout: with 6 per row, a click at (70, 40) is row 1,
            // column 2, which is sprite 8.
            int index = (e.Y / 32) * (pbMultiPreview.Width / 32) + e.X / 32;
            // Clicks to the right of the last full column are ignored. Selecting the node hands
            // the choice to SpriteList_AfterSelect.
            if (e.X < pbMultiPreview.Width / 32 * 32 && index < spriteList.Nodes.Count)
                spriteList.SelectedNode = spriteList.Nodes[index];
        }

        /// <summary>
        /// The sprites of the current set in the animation group.
        /// </summary>
        private List<SpriteDefinition> AnimationFrames()
        {
            // A sprite with no group is never a frame, so an empty group box shows no animation.
            return _spriteSets[CurrentSpriteSet].Sprites.Where(s => !string.IsNullOrEmpty(s.GroupName) && s.GroupName == cbAnimationGroup.Text).ToList();
        }

        private void PbAnimation_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour);
            List<SpriteDefinition> frames = AnimationFrames();
            // The modulo keeps the frame in range if the group has shrunk since the last tick.
            if (frames.Count > 0)
                e.Graphics.DrawImage(frames[_animationFrame % frames.Count].drawSprite(5), 0, 0);
        }

        /// <summary>
        /// Shows the sprite with square cells, as large as fits, on the background colour.
        /// </summary>
        private void preview_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour);
            // The largest whole cell size that fits: a 100 by 80 box with 16 cells gives 5 pixels
            // per cell.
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

            // The checked radio decides the sprite's mode.
            _spriteDef.SingleColour = designMode1.Checked;
            // The slot count follows the mode: down to one for single colour, or up to two, adding
            // the sprite's second colour.
            if (designMode1.Checked && colourSelection1.ColourList.Count > 1)
                colourSelection1.DecreaseColourCount();
            else if (designMode2.Checked && colourSelection1.ColourList.Count < 2)
                colourSelection1.AddColour(_spriteDef.Colour2.Name);
            SpriteDesignChanged(Rectangle.Empty);
        }

        private void Sprite_Paint(object sender, PaintEventArgs e)
        {
            // Cell size in screen pixels: a 320-pixel grid of 16 cells gives 20.
            short pixelSize = (short)(sprite.Width / _spriteDef.SpriteSize);
            Color background = ((MSXColour)MSXColour.MSX1Palette[colourSelectionBackground.SelectedColour]).Colour;

            Pen pen = new Pen(Color.Black);
            for (int x = 0; x < _spriteDef.SpriteSize; x++)
            {
                for (int y = 0; y < _spriteDef.SpriteSize; y++)
                {
                    MSXColour colour = _spriteDef.grid[x, y];
                    // Transparent cells and null cells show the background colour.
                    Brush brush = new SolidBrush(colour == null || colour.Name == MSXColour.ColourName.Transparent ? background : colour.Colour);
                    e.Graphics.FillRectangle(brush, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                    // Each cell is outlined in black. The outline reaches one pixel past the cell
                    // on the right and bottom.
                    e.Graphics.DrawRectangle(pen, x * pixelSize, y * pixelSize, pixelSize, pixelSize);
                }
            }

            // The boundary markers are drawn last, over the cells.
            DrawBoundaryMarkers(e, pixelSize);
        }

        /// <summary>
        /// A press of the left or right button starts a stroke: one undo step for all the cells
        /// it paints.
        /// </summary>
        private void Sprite_MouseDown(object sender, MouseEventArgs e)
        {
            // Other buttons neither start a stroke nor take an undo step.
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
                return;
            MarkChange();
            _drawing = true;
            // Paints the pressed cell at once, since no move may follow.
            sprite_MouseMove(sender, e);
        }

        /// <summary>
        /// During a stroke the cell under the pointer takes the selected colour (left button) or
        /// turns transparent (right button).
        /// </summary>
        private void sprite_MouseMove(object sender, MouseEventArgs e)
        {
            // The same cell size as Sprite_Paint uses.
            short pixelSize = (short)(sprite.Width / _spriteDef.SpriteSize);
            // Ignored outside a stroke and outside the grid. The right and bottom limits are the
            // edge of the last whole cell, not the control's edge.
            if (!_drawing || e.X < 0 || e.Y < 0 || e.X >= _spriteDef.SpriteSize * pixelSize || e.Y >= _spriteDef.SpriteSize * pixelSize)
                return;

            int x = e.X / pixelSize, y = e.Y / pixelSize;
            MSXColour colour = (MSXColour)MSXColour.MSX1Palette[e.Button == MouseButtons.Right ? MSXColour.ColourName.Transparent : colourSelection1.SelectedColour];
            // A cell that already has the colour is not repainted, so dragging within one cell
            // does no work.
            if (_spriteDef.grid[x, y] == colour)
                return;
            _spriteDef.grid[x, y] = colour;
            // The repaint area is one pixel larger than the cell, to take in the outline's right
            // and bottom edge.
            SpriteDesignChanged(new Rectangle(x * pixelSize, y * pixelSize, pixelSize + 1, pixelSize + 1));
        }

        private void Sprite_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the stroke; the next move paints nothing.
            _drawing = false;
        }

        /// <summary>
        /// Shows the next sprite of the animation group, back to the first after the last.
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            int count = AnimationFrames().Count;
            // With three frames the shown frame goes 0, 1, 2, 0; with none it stays at 0.
            _animationFrame = count > 0 ? (_animationFrame + 1) % count : 0;
            pbAnimation.Invalidate();
        }

        /// <summary>
        /// RefreshEverything repaints on the new colour; the animation's group and timing, which
        /// it resets, are kept.
        /// </summary>
        private void colourSelectionBackground_ColourChanged(object sender, ColourSelection.ColourClickedEventArgs e)
        {
            // Saved before RefreshEverything, which resets them, and put back afterwards.
            string animation = cbAnimationGroup.Text;
            decimal timing = upAnimationTiming.Value;
            RefreshEverything(false);
            cbAnimationGroup.Text = animation;
            upAnimationTiming.Value = timing;
            // A full repaint shows every view on the new background.
            SpriteDesignChanged(Rectangle.Empty);
        }

        #endregion

        #region Character Sets

        // Character design: the stroke under way, the cell under the pointer, the copied tile and
        // the last paste choice
        bool _characterDrawing;
        /// <summary>
        /// (-1, -1) means no cell is outlined.
        /// </summary>
        Point _characterCell = new Point(-1, -1);
        /// <summary>
        /// Filled by the copy pictures, read by paste and drawn by PbPasteBuffer_Paint.
        /// </summary>
        readonly Tileset.Tile _pasteBuffer = new Tileset.Tile();
        /// <summary>
        /// The paste prompt opens on Both until another choice is made.
        /// </summary>
        PasteOptions _pasteOptions = PasteOptions.Both;

        /// <summary>
        /// Loads the four design tiles from the slots of the current set they map to.
        /// </summary>
        private void TileSetToDesign()
        {
            // With no tilesets there are no slots to read from.
            if (Tilesets.Count <= 0)
                return;

            for (int i = 0; i < 4; i++)
                Tilesets[CurrentTileset].Tiles[_currentPatterns[i]].CopyTo(_designTiles[i]);
            // Repaints the design views; a null sender is passed here.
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

            // One snapshot covers the whole stroke.
            MarkChange();
            _characterDrawing = true;
            // Handles the pressed pixel at once.
            CharacterEdit_MouseMove(sender, e);
        }

        /// <summary>
        /// While a stroke is under way the left button sets and the right button clears the pixel
        /// under the pointer. The pointer's cell is outlined.
        /// </summary>
        private void CharacterEdit_MouseMove(object sender, MouseEventArgs e)
        {
            // Cell size is the control's width over 16 cells.
            int pixelSize = characterEdit.Width / 16;
            int x = e.X / pixelSize;
            int y = e.Y / pixelSize;
            // A drag can leave the grid, and the control is wider than 16 whole cells.
            if (e.X < 0 || e.Y < 0 || x > 15 || y > 15)
                return;

            // Tile index from the cell: x / 8 for the column plus 2 for each tile row. Cell (10,
            // 3) is tile 1, pixel (2, 3).
            int t = x / 8 + (y / 8) * 2;
            // A pixel that already has the wanted value is skipped, so a held button over one cell
            // changes and repaints nothing.
            if (_characterDrawing && _designTiles[t][x % 8, y % 8] != (e.Button == MouseButtons.Left))
            {
                _designTiles[t][x % 8, y % 8] = e.Button == MouseButtons.Left;
                TileDesignChanged(sender);
            }
            else if (_characterCell == new Point(x, y))
            {
                // With no change and the same cell, the outline already drawn stays.
                return;
            }

            _characterCell = new Point(x, y);
            // Refresh repaints at once and clears the old outline. The new outline is then drawn
            // straight onto the control, and the next repaint removes it again.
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
            // Forgets the outlined cell, so the first move outlines its cell.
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
            // Rows are as high as a design cell, so they line up with the grid beside them.
            int pixelSize = characterEdit.Width / 16;
            for (int y = 0; y < 16; y++)
            {
                // Row y lies in tile `tile` for y 0 to 7 and in tile + 2 for y 8 to 15. On the
                // left, y = 11 is tile 2, row 3.
                Tileset.ColourRow row = _designTiles[tile + (y / 8) * 2].ColourData[y % 8];
                MSXColour.ColourName[] colours = { row.Foreground, row.Background };
                for (int c = 0; c < 2; c++)
                {
                    // Colour 0 gets the same light hatch as in the design.
                    Brush brush;
                    // Colour 0 gets a hatch in place of a solid colour.
                    if (colours[c] == 0)
                        brush = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.White);
                    else
                        brush = new SolidBrush(((MSXColour)MSXColour.MSX1Palette[(int)colours[c]]).Colour);

                    // Left half foreground, right half background.
                    g.FillRectangle(brush, c * (width / 2), y * pixelSize, width / 2, pixelSize);
                    // The outline is one pixel narrower than the half, so the right edge stays
                    // inside it.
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
            // Uses the same row height as the design; anything past row 15 is below the last row.
            int y = e.Y / (characterEdit.Width / 16);
            if (y > 15)
                return;

            Tileset.ColourRow row = _designTiles[tile + (y / 8) * 2].ColourData[y % 8];
            // A click in the left half picks the foreground.
            bool foreground = e.X < box.Width / 2;
            // The dialog opens on the row's current colour.
            SelectColour dialog = new SelectColour(foreground ? row.Foreground : row.Background);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // The snapshot is taken only after OK, so Cancel takes no undo step.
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
            // Example: a 40 by 40 box puts the design at (12, 12), with tile 3 at (20, 20).
            int left = (pbSample.Width - 16) / 2;
            int top = (pbSample.Height - 16) / 2;
            for (int i = 0; i < 4; i++)
                e.Graphics.DrawImage(_designTiles[i].Draw(1), left + (i % 2) * 8, top + (i / 2) * 8);
        }

        /// <summary>
        /// Each quarter shows the set slot a design tile maps to, at twice its size, with its
        /// number below; the current tile's quarter is outlined.
        /// </summary>
        private void pbCurrentPatterns_Paint(object sender, PaintEventArgs e)
        {
            if (Tilesets.Count <= 0)
                return;

            // Quarters of the box. In an 80 by 80 box, tile 3 is drawn at (42, 42) with its number
            // at (41, 60).
            int width = pbCurrentPatterns.Width / 2;
            int height = pbCurrentPatterns.Height / 2;
            for (int i = 0; i < 4; i++)
            {
                int x = (i % 2) * width;
                int y = (i / 2) * height;
                // The mapped slot at twice its size, 2 pixels in from the quarter's corner.
                e.Graphics.DrawImage(Tilesets[CurrentTileset].Tiles[_currentPatterns[i]].Draw(2), x + 2, y + 2);
                e.Graphics.DrawString(_currentPatterns[i].ToString("000"), pbCurrentPatterns.Font, Brushes.Black, x + 1, y + 20);
                if (i == _selectedCurrentPattern)
                    e.Graphics.DrawRectangle(Pens.Red, x, y, width - 1, height - 1);
            }
        }

        private void PbPasteBuffer_Paint(object sender, PaintEventArgs e)
        {
            // The buffer is drawn ten times its size.
            e.Graphics.DrawImage(_pasteBuffer.Draw(10), 0, 0);
        }

        private void pbClipboardPreview_Paint(object sender, PaintEventArgs e)
        {
            // Any picture on the clipboard is drawn at the top-left corner.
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

            // The checked radio's position, 0 to 3, in design order.
            _selectedCurrentPattern = Array.IndexOf(new[] { rbTile1, rbTile2, rbTile3, rbTile4 }, radio);
            // Filling the title box fires TbTileTitle_TextChanged, which finds the name equal and
            // marks nothing.
            tbTileTitle.Text = Tilesets[CurrentTileset].Tiles[_currentPatterns[_selectedCurrentPattern]].Name;
            pbCurrentPatterns.Invalidate();
        }

        private void TbTileTitle_TextChanged(object sender, EventArgs e)
        {
            // The title belongs to the slot in the set, not to the design tile.
            Tileset.Tile tile = Tilesets[CurrentTileset].Tiles[_currentPatterns[_selectedCurrentPattern]];
            // A null name counts as empty, so an empty box on an unnamed tile is no change.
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
                // Keeps the other name box in step with this one.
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
            // Example: with two sets and the second shown, Next adds "tileset_3".
            if (CurrentTileset >= Tilesets.Count - 1)
                Tilesets.Add(new Tileset { Name = $"tileset_{Tilesets.Count + 1}" });

            // The mapping is redrawn from the newly shown set.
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
            // One undo step covers all four slots.
            MarkChange();
            for (int i = 0; i < 4; i++)
                _designTiles[i].CopyTo(Tilesets[CurrentTileset].Tiles[_currentPatterns[i]]);
            // Only the set views change; the design stays as it is.
            CharSetChanged();
        }

        private void BGetFromTable_Click(object sender, EventArgs e)
        {
            // The snapshot is taken before the design is overwritten from the set.
            MarkChange();
            TileSetToDesign();
        }

        private void bClearCharSet_Click(object sender, EventArgs e)
        {
            // Only Yes goes on.
            if (MessageBox.Show("This will clear every tile of the current character set, are you sure you want to continue?", "Clear Character Set", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            MarkChange();
            // The whole current set is cleared, then its views are repainted.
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
            // The neighbour's column and row. From tile 1 (top-right), dx = 1 gives column 2,
            // which is outside, so nothing happens; dx = -1 gives tile 0.
            int x = _selectedCurrentPattern % 2 + dx;
            int y = _selectedCurrentPattern / 2 + dy;
            if (x < 0 || x > 1 || y < 0 || y > 1)
                return;

            MarkChange();
            // Swaps the tile objects in the design. _currentPatterns does not change, so on Send
            // to Table each slot receives the other tile's design.
            Tileset.Tile temp = _designTiles[x + y * 2];
            _designTiles[x + y * 2] = _designTiles[_selectedCurrentPattern];
            _designTiles[_selectedCurrentPattern] = temp;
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
        private void PbCopy1_Click(object sender, EventArgs e)
        {
            // The clicked picture's design tile is copied into the paste buffer.
            _designTiles[Array.IndexOf(new[] { pbCopy1, pbCopy2, pbCopy3, pbCopy4 }, sender)].CopyTo(_pasteBuffer);
            pbPasteBuffer.Invalidate();
        }

        /// <summary>
        /// Pastes the pattern, the colours or both from the paste buffer, as chosen in PastePrompt;
        /// the prompt opens on the last choice.
        /// </summary>
        private void PbPaste1_Click(object sender, EventArgs e)
        {
            // The clicked paste picture picks the design tile, in the same order as the copy
            // pictures.
            Tileset.Tile tile = _designTiles[Array.IndexOf(new[] { pbPaste1, pbPaste2, pbPaste3, pbPaste4 }, sender)];
            PastePrompt prompt = new PastePrompt(_pasteOptions);
            if (prompt.ShowDialog() != DialogResult.OK)
                return;

            // The choice is kept for next time only after OK.
            _pasteOptions = prompt.Selection;
            MarkChange();
            // For each of the eight rows, the pattern byte and colour row are copied as chosen:
            // ColourDataOnly skips the pattern, PatternDataOnly skips the colours and Both copies
            // each.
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
            // C changes the header, the line start, the comma after each tile and the closing.
            bool c = CurrentOptions.OutputLanguage == Options.OutputLanguages.C;
            string comment = c ? "//" : CurrentOptions.OutputLanguage == Options.OutputLanguages.CVBasic ? "'" : ";";
            string[] titles = { "Patterns", "Colour Data" };
            string[] labels = { "PAT", "COL" };
            // Table 0 is the patterns and table 1 the colours.
            for (int table = 0; table < 2; table++)
            {
                sw.WriteLine("{0} Tileset {1} - {2}", comment, ts.Name, titles[table]);
                // A set labelled FONT gives "FONT_PAT:" outside C, or "const byte FONT_PAT[] {" in
                // C.
                sw.WriteLine(c ? "const byte {0}_{1}[] {{" : "{0}_{1}:", ts.LabelName, labels[table]);

                int index = 0;
                foreach (Tileset.Tile t in ts.Tiles)
                {
                    // A tile line starts with a space in C and with the indent and data command
                    // otherwise.
                    sw.Write(c ? " " : "   " + CurrentOptions.OutputCommandText + " ");
                    string val = table == 0 ? t.GetPatternBytes() : t.GetColourBytes();
                    for (int a = 0; a < val.Length; a += 2)
                        sw.Write(CurrentOptions.GetValueOutput(val.Substring(a, 2)) + (a + 2 < val.Length ? "," : ""));
                    // C ends each line with a comma so the array continues, then the number: ", //
                    // 007". Assembler gives " ; 007".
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
            // The text goes to a string in place of a file.
            using (StringWriter sw = new StringWriter())
            {
                WriteTileset(sw, Tilesets[CurrentTileset]);
                // The clipboard takes the whole text for both tables.
                Clipboard.SetText(sw.ToString());
            }
        }

        /// <summary>
        /// Reads one value as exported: %binary, $hex, 0x hex, hex with an h suffix, or decimal.
        /// </summary>
        private static byte ParseValue(string item)
        {
            // "%00011000" is read as binary, giving 24.
            if (item.StartsWith("%"))
                return Convert.ToByte(item.Substring(1), 2);
            // "$1F" is read as hex, giving 31.
            if (item.StartsWith("$"))
                return Convert.ToByte(item.Substring(1), 16);
            // "0x1F" keeps its prefix, which base-16 conversion accepts. "1Fh" has its h trimmed.
            // Both give 31.
            if (item.StartsWith("0x", StringComparison.OrdinalIgnoreCase) || item.EndsWith("h", StringComparison.OrdinalIgnoreCase))
                return Convert.ToByte(item.TrimEnd('h', 'H'), 16);
            // Decimal. A value over 255, or text that is not a number, throws, and the import
            // catches that.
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

            // Values are collected first; the set changes only once every line has parsed.
            List<byte> values = new List<byte>();
            try
            {
                // Worked line: "FONT_PAT: DB $18,$3C" loses the label at its colon, leaving "DB
                // $18,$3C". Its first item "DB $18" then loses the command, giving the values $18
                // and $3C.
                foreach (Tools.ParsedCode line in Tools.ParsedCode.ParseSourceCode(Clipboard.GetText()))
                {
                    // ParsedCode splits off ';' comments; C and BASIC comments are cut here.
                    string code = (line.Code ?? "").Split(new[] { "//", "'" }, StringSplitOptions.None)[0];
                    // Drops a label, up to the first colon. With no colon, IndexOf gives -1 and
                    // the whole text stays.
                    code = code.Substring(code.IndexOf(':') + 1);
                    // Drops an array header up to its '{', and any '}'. "const byte FONT_PAT[] {"
                    // leaves nothing, so the line is skipped.
                    code = code.Substring(code.IndexOf('{') + 1).Replace("}", "").Trim();
                    if (code.Length == 0)
                        continue;

                    string[] items = code.Split(',');
                    // The first item loses any command before its last space: "DB $18" becomes
                    // "$18".
                    items[0] = items[0].Substring(items[0].LastIndexOf(' ') + 1);
                    foreach (string item in items)
                    {
                        // Empty items, such as one after a trailing comma, are skipped.
                        if (item.Trim() != "")
                            values.Add(ParseValue(item.Trim()));
                    }
                }
            }
            catch
            {
                // Returns before MarkChange, so a failed read takes no undo step.
                MessageBox.Show("An error ocurred parsing the character set data!");
                return;
            }

            // One undo step covers the whole import.
            MarkChange();
            Tileset ts = Tilesets[CurrentTileset];
            // Values past 4096 are ignored, and if there are fewer, the later slots keep what they
            // held.
            for (int i = 0; i < values.Count && i < 4096; i++)
            {
                // Value i of the first 2048 goes to tile i / 8, byte i % 8, so value 10 is tile 1,
                // byte 2. After that, value 2050 is tile 0, colour row 2.
                if (i < 2048)
                    ts.Tiles[i / 8].Data[i % 8] = values[i];
                else
                    ts.Tiles[(i - 2048) / 8].ColourData[i % 8] = new Tileset.ColourRow(values[i]);
            }
            CharSetChanged();
        }

        #endregion

        #endregion

        #region Screen Layouts

        // The layout cell under the mouse, or -1, -1 when it is outside the cells
        Point _screenCell = new Point(-1, -1);

        /// <summary>
        /// The layout selected in lbScreenLayouts, or null when none is.
        /// </summary>
        private ScreenLayout CurrentScreenLayout
        {
            // The list is filled from ScreenLayouts in order, so the selected index is also the
            // layout's index.
            get { return lbScreenLayouts.SelectedIndex < 0 ? null : ScreenLayouts[lbScreenLayouts.SelectedIndex]; }
        }

        /// <summary>
        /// Fills the layout list and the three tileset-block lists, keeps the selected layout where
        /// it can and repaints.
        /// </summary>
        private void UpdateScreenLayout()
        {
            // Clearing the items resets SelectedIndex, so it is saved first.
            int selected = lbScreenLayouts.SelectedIndex;

            lbScreenLayouts.Items.Clear();
            foreach (ScreenLayout layout in ScreenLayouts)
                lbScreenLayouts.Items.Add(layout.Name);

            // Each band list offers every tileset, with list index equal to tileset index.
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

            // Repaints the layout after the lists are rebuilt.
            pbScreenLayout.Invalidate();
        }

        /// <summary>
        /// Draws the selected layout with cells of cellDim pixels, each 8-row band from the tileset
        /// it names. Empty cells are left white, and only tiles inside clip are drawn.
        /// </summary>
        private void DrawScreenLayout(Graphics g, Rectangle clip, int cellDim)
        {
            // Callers check first that a layout is selected.
            ScreenLayout layout = CurrentScreenLayout;
            // Each 8x8 tile is stretched to the cell without smoothing between its pixels.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            // A white background; cells holding a tile are drawn over it.
            g.FillRectangle(Brushes.White, 0, 0, 32 * cellDim, 24 * cellDim);

            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    Rectangle cell = new Rectangle(x * cellDim, y * cellDim, cellDim, cellDim);
                    // A row's band is y / 8: rows 0-7 use Tileset[0], rows 8-15 Tileset[1] and
                    // rows 16-23 Tileset[2]. Only cells touching clip are drawn, so invalidating
                    // one cell redraws one tile.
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
            // The clip rectangle limits drawing to the area being repainted.
            DrawScreenLayout(e.Graphics, e.ClipRectangle, cellDim);

            // Empty cells are always outlined, and every cell when the grid is on.
            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    // The outline is one pixel smaller than the cell, so it stays inside it.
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
            // With 20-pixel cells, (65, 45) is cell (3, 2) and (645, 10) is column 32, which is
            // outside.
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

            // The index of the selected item in the 256-item list is the tile number.
            if (e.Button == MouseButtons.Left && lvCurrentCharacterSet.SelectedIndices.Count > 0)
                CurrentScreenLayout.Data[cell.X, cell.Y] = (short)lvCurrentCharacterSet.SelectedIndices[0];
            else if (e.Button == MouseButtons.Right)
                CurrentScreenLayout.Data[cell.X, cell.Y] = -1;
            else
                return;

            // Only the changed cell is repainted.
            int cellDim = pbScreenLayout.Width / 32;
            pbScreenLayout.Invalidate(new Rectangle(cell.X * cellDim, cell.Y * cellDim, cellDim, cellDim));
        }

        private void pbScreenLayout_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with either button places or empties each cell passed, as a click does.
            pbScreenLayout_MouseDown(sender, e);

            // The hovered cell is kept for the label and the tile preview.
            _screenCell = ScreenLayoutCell(e.X, e.Y);
            // Shows the tile number under the pointer, or nothing for an empty cell or outside the
            // grid. The || stops CurrentScreenLayout being read when there is no cell.
            lCurrentScreenTile.Text = (_screenCell.X < 0 || CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y] == -1) ?
                "" : CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y].ToString();
            pbTilePreview.Invalidate();
        }

        private void pbTilePreview_Paint(object sender, PaintEventArgs e)
        {
            if (_screenCell.X < 0 || CurrentScreenLayout == null)
                return;

            short tile = CurrentScreenLayout.Data[_screenCell.X, _screenCell.Y];
            // Scaled so that 8 tile pixels fill the preview's width: a 64-pixel preview gives a
            // scale of 8.
            if (tile != -1)
                e.Graphics.DrawImage(Tilesets[CurrentScreenLayout.Tileset[_screenCell.Y / 8]].Tiles[tile].Draw((short)(pbTilePreview.Width / 8)), 0, 0);
        }

        private void lvCurrentCharacterSet_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The screen layout tab's list draws its items as the character set list does.
            CurrentCharset_DrawItem(sender, e);
        }

        private void lbScreenLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScreenLayout layout = CurrentScreenLayout;
            // Del is available only while a layout is selected.
            bDelScreenLayout.Enabled = layout != null;
            if (layout == null)
            {
                tbScreenLayoutName.Text = "";
                return;
            }

            // Setting the name box fires tbScreenLayoutName_TextChanged, which finds the name
            // equal. Setting each band list fires SetTilesetBlock, which writes the same index
            // back.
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
            // Example: with two layouts, the new one is named "screen_3".
            ScreenLayouts.Add(new ScreenLayout { Name = $"screen_{ScreenLayouts.Count + 1}" });
            // The lists are rebuilt before the new last layout is selected.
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
            // UpdateScreenLayout keeps the selection at the same index, or moves it to the new
            // last one: deleting the last of three selects the second.
            UpdateScreenLayout();
        }

        /// <summary>
        /// Points one 8-row band of the selected layout at the tileset chosen in its list.
        /// </summary>
        private void SetTilesetBlock(int block, ComboBox list)
        {
            // A band list cleared by UpdateScreenLayout has a SelectedIndex of -1, and must not
            // change the layout.
            if (CurrentScreenLayout == null || list.SelectedIndex < 0)
                return;

            // The band now draws from the tileset at this index.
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

            // Cells are read from a copy, so moved cells are not moved twice.
            short[,] old = (short[,])layout.Data.Clone();
            for (int y = 0; y < 24; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    int fromX = x - dx, fromY = y - dy;
                    // Example, dx = -1: cell x takes old cell x + 1, and column 31, with nothing
                    // to its right, becomes empty.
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

            // ImportFromText is not called when the clipboard has no text; either failure gives
            // the message.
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

            // The editor works on this layout object itself and is given this form as Editor.
            EditScreen editor = new EditScreen { ScreenLayout = CurrentScreenLayout, Editor = this };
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
                // 32 cells of 8 pixels make 256, and 24 rows of 8 make 192; each tile is drawn at
                // its own size.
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
            // Cancel, or a dialog with no input, leaves the project unchanged.
            if (dialog.ShowDialog() != DialogResult.OK || dialog.Input == null)
                return;

            if (!dialog.AddToCurrentProject)
            {
                // A new project, whose blank sprite and tileset give way to the file's, when it
                // has any.
                Init();
                // Init's blank sprite and blank tileset are removed only when the file brings
                // sprites or tilesets of its own.
                if (dialog.Input.SpriteDefinitions.Count > 0)
                    _spriteSets[0].Sprites.Clear();
                if (dialog.Input.Tilesets.Count > 0)
                    Tilesets.Clear();
            }

            // The index that the file's first tileset will take in Tilesets.
            int firstTileset = Tilesets.Count;
            // The file's sprites join the current set, which is set 0 after Init.
            _spriteSets[CurrentSpriteSet].Sprites.AddRange(dialog.Input.SpriteDefinitions);
            Tilesets.AddRange(dialog.Input.Tilesets);
            foreach (ScreenLayout layout in dialog.Input.ScreenLayouts)
            {
                // Example: with two tilesets already present, a layout band naming the file's
                // tileset 1 now names 3.
                for (int i = 0; i < 3; i++)
                    layout.Tileset[i] += firstTileset;
                ScreenLayouts.Add(layout);
            }

            UpdateSpriteList();
            RefreshEverything(true);
        }

        #endregion

        #region Music

        // Music: the demo tunes, the last one rendered (its samples and, for each 1/60 s, the
        // channels' note names) and the clock and player that follow its playing
        const int SoundSampleRate = 44100;
        /// <summary>
        /// 44100 / 60 = 735 samples per 1/60 s.
        /// </summary>
        const int SoundSamplesPerTick = SoundSampleRate / 60;
        readonly List<SoundTables> _demoMusic = new List<SoundTables>();
        /// <summary>
        /// Empty until the first tune is played.
        /// </summary>
        short[] _soundWave = new short[0];
        /// <summary>
        /// One entry for each 735 samples of _soundWave.
        /// </summary>
        readonly List<string> _soundNotes = new List<string>();
        /// <summary>
        /// Started with each play; SoundPosition turns its time into a sample index.
        /// </summary>
        readonly Stopwatch _soundClock = new Stopwatch();
        /// <summary>
        /// Kept so that starting a new tune can stop the old one.
        /// </summary>
        SoundPlayer _soundPlayer;

        /// <summary>
        /// Lists the demo tunes of DemoMusic.txt, beside the program, in cbDemoMusic: a blank line
        /// parts the tunes and each is named by its first label.
        /// </summary>
        private void LoadDemoMusic()
        {
            // Read from the program's own folder, not the working directory.
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DemoMusic.txt"));
            // \r is removed first so that blank lines split the tunes with either line ending. A
            // line of spaces also counts as blank.
            foreach (string block in Regex.Split(text.Replace("\r", ""), @"\n\s*\n"))
            {
                SoundTables tune = new SoundTables();
                tune.fromString(block);
                // Blocks that give no tables are skipped, so combo index i stays tune i of
                // _demoMusic.
                if (tune.nbrtables > 0)
                {
                    _demoMusic.Add(tune);
                    cbDemoMusic.Items.Add(tune.label[0]);
                }
            }
            // The first tune is preselected.
            if (cbDemoMusic.Items.Count > 0)
                cbDemoMusic.SelectedIndex = 0;
        }

        /// <summary>
        /// Renders the chosen demo through a SoundEngine and a ColecoSoundChip until its tables end
        /// (a minute at most, as a repeat never ends), and plays it as a WAV.
        /// </summary>
        private void BPlayMusic_Click(object sender, EventArgs e)
        {
            if (cbDemoMusic.SelectedIndex < 0)
                return;
            SoundEngine engine = new SoundEngine(_demoMusic[cbDemoMusic.SelectedIndex]);
            ColecoSoundChip chip = new ColecoSoundChip(engine);
            List<short> wave = new List<short>();
            _soundNotes.Clear();
            // One pass per sample, capped at 60 * 44100 = 2,646,000 samples.
            while (!engine.has_ended() && wave.Count < SoundSampleRate * 60)
            {
                // Note names are recorded every 735 samples, starting with sample 0, so entry n
                // covers the nth 1/60 s.
                if (wave.Count % SoundSamplesPerTick == 0)
                    _soundNotes.Add(NoteNames(engine, chip));
                // Moves the chip on by the length of one sample.
                chip.update(1.0 / SoundSampleRate);
                // The chip's output is scaled by short.MaxValue into a 16-bit sample.
                wave.Add((short)(chip.output() * short.MaxValue));
            }
            _soundWave = wave.ToArray();

            // A 16-bit stereo PCM WAV, as Beep writes it.
            int byteCount = _soundWave.Length * 4;
            // The 44 header bytes and the data fit the stream without growing it.
            MemoryStream stream = new MemoryStream(44 + byteCount);
            BinaryWriter writer = new BinaryWriter(stream);
            // Eleven 4-byte values make the 44-byte header. The second is the length after the
            // first 8 bytes, 36 + byteCount. The sample rate and the byte rate of rate * 4 follow,
            // and the last is the data length.
            foreach (int header in new int[] { 0x46464952, 36 + byteCount, 0x45564157, 0x20746d66, 16, 0x00020001,
                SoundSampleRate, SoundSampleRate * 4, 0x00100004, 0x61746164, byteCount })
                writer.Write(header);
            // The same value goes to both channels.
            foreach (short sample in _soundWave)
            {
                writer.Write(sample);
                writer.Write(sample);
            }
            writer.Flush();
            // Rewound so that the player reads from the start.
            stream.Seek(0, SeekOrigin.Begin);
            // Stops a tune that is still playing.
            _soundPlayer?.Stop();
            _soundPlayer = new SoundPlayer(stream);
            _soundPlayer.Play();
            // The clock restarts straight after Play, so SoundPosition follows the playback.
            _soundClock.Restart();
            // The timer drives the play line until the end is reached.
            tSound.Start();
            pbDrawSound.Invalidate();
        }

        /// <summary>
        /// Each channel's note name, or "-" where it is silent.
        /// </summary>
        private static string NoteNames(SoundEngine engine, ColecoSoundChip chip)
        {
            // Channel 0 is the noise channel, and channels 1 to 3 are tones.
            string[] names = new string[4];
            for (int channel = 0; channel < 4; channel++)
                names[channel] = (channel == 0 ? "Noise " : "Tone " + channel + " ") +
                    (engine.is_sounding(channel) ? chip.str_channel_note(channel) : "-");
            // With every channel silent: "Noise -   Tone 1 -   Tone 2 -   Tone 3 -".
            return string.Join("   ", names);
        }

        /// <summary>
        /// The sample being played, counted from the start of the last Play Music.
        /// </summary>
        private int SoundPosition()
        {
            // Example: 2.5 s gives 110,250. The result is clamped to the length, so the play line
            // stops at the end.
            return (int)Math.Min(_soundClock.Elapsed.TotalSeconds * SoundSampleRate, _soundWave.Length);
        }

        private void TSound_Tick(object sender, EventArgs e)
        {
            // The timer stops once the end is reached; this tick still repaints.
            if (SoundPosition() >= _soundWave.Length)
                tSound.Stop();
            pbDrawSound.Invalidate();
        }

        private void PbDrawSound_Paint(object sender, PaintEventArgs e)
        {
            int width = pbDrawSound.Width;
            int middle = pbDrawSound.Height / 2;
            e.Graphics.DrawLine(Pens.LightGray, 0, middle, width, middle);
            if (_soundWave.Length == 0)
                return;
            // Each column spans its share of the samples, from the lowest to the highest.
            for (int x = 0; x < width; x++)
            {
                // Both start at 0, so every bar reaches the middle line.
                int low = 0, high = 0;
                // Column x covers samples Length * x / width up to Length * (x + 1) / width. The
                // sums use long, since 2,646,000 * 1000 is past the int range.
                for (int i = (int)((long)_soundWave.Length * x / width); i < (long)_soundWave.Length * (x + 1) / width; i++)
                {
                    low = Math.Min(low, _soundWave[i]);
                    high = Math.Max(high, _soundWave[i]);
                }
                // Scaled so that a full-scale sample reaches the top or bottom edge.
                e.Graphics.DrawLine(Pens.DarkBlue, x, middle - high * middle / 32768, x, middle - low * middle / 32768);
            }
            int position = SoundPosition();
            // The play line moves across width - 1 pixels as the tune plays.
            int playX = (int)((long)position * (width - 1) / _soundWave.Length);
            e.Graphics.DrawLine(Pens.Red, playX, 0, playX, pbDrawSound.Height);
            // Shows the note names of the tick being played, clamped to the last entry.
            e.Graphics.DrawString(_soundNotes[Math.Min(position / SoundSamplesPerTick, _soundNotes.Count - 1)], Font, Brushes.Black, 2, 2);
        }

        /// <summary>
        /// Plays a short tone, from 2000 Hz at the top of the picture down to 100 Hz at the bottom.
        /// </summary>
        private void PbDrawSound_MouseDown(object sender, MouseEventArgs e)
        {
            // The tone falls linearly from top to bottom: in a 200-pixel box, a click at 100 gives
            // 2000 - 1900 * 100 / 200 = 1050. The multiplication comes before the integer
            // division.
            Beep.PlayTone(500, 2000 - 1900 * e.Y / pbDrawSound.Height, 200);
        }

        #endregion

        #region Recent files

        /// <summary>
        /// Lists the recent files, newest first, or "(none)" when there are none; choosing one
        /// loads it.
        /// </summary>
        private void recentFilesToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            recentFilesToolStripMenuItem.DropDownItems.Clear();
            if (_recentFileList.Count == 0)
            {
                // The "(none)" item is added back after Clear.
                recentFilesToolStripMenuItem.DropDownItems.Add(noneToolStripMenuItem);
                return;
            }
            // Each item's handler loads its own file, since foreach gives each lambda a fresh
            // variable.
            foreach (string file in _recentFileList)
                recentFilesToolStripMenuItem.DropDownItems.Add(file, null, (s, a) => LoadFile(file));
        }

        #endregion
    }
}
