/*
 * Holds a fixed bank of 256 tiles of 8 by 8 pixels, each an 8-byte pattern with one foreground and
 * background colour byte per row, and stores them as hex attributes in XML. Tile holds the pixel
 * bits and ColourRow the per-row colour pair. Both compare by value, so Contains and FindEmptyTile
 * can search the bank by content. A tile can be built from a bitmap region, edited bit by bit,
 * drawn back to a bitmap, or copied into another tile without sharing its colour rows.
 */
using MSXControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Text;
using Color = System.Drawing.Color;

namespace MSXData
{
    // This class is designed to be the working model of a tileset
    // which is typically 256 individual tiles 
    public class Tileset
    {
        public string Name { get; set; }
        /// <summary>
        /// Uses the same rule as SpriteDefinition.LabelName: hyphens removed, spaces to
        /// underscores, upper case.
        /// </summary>
        public string LabelName { get { return Name.Replace("-", "").Replace(' ', '_').Replace("__", "_").ToUpper(); } }

        // the main entity of the class i.e the tiles
        public Tile[] Tiles { get; } = new Tile[256];

        /// <summary>
        /// Fills every slot, so searches over a new bank never meet a null entry.
        /// </summary>
        public Tileset()
        {
            Name = "tileset_1";
            for (var i = 0; i < 256; i++) {
                Tiles[i] = new Tile();
            }
        }

        /// <summary>
        /// Replaces the tiles rather than clearing them, so a Tile object held elsewhere keeps its
        /// old content; Name is left unchanged.
        /// </summary>
        public void Clear()
        {
            for (var i = 0; i < 256; i++) {
                Tiles[i] = new Tile();
            }
        }

        // search for the presence of the supplied pattern data
        public int Contains(Tile tile, int max = 255)
        {
            // Compares by content through Tile ==, not by reference, and returns the first match.
            // The bound is exclusive, so with the default max of 255, slot 255 is never checked;
            // passing 256 searches the whole bank.
            for (int i = 0; i < max; i++) {
                if (Tiles[i] == tile) {
                    return i;
                }
            }
            return -1;
        }

        // search for an unused tile 
        public short FindEmptyTile()
        {
            // many reasons for not using the first tile - but a blank is not a terrible one
            for (short j = 1; j < 255; j++) {
                // Checks slots 1 to 254 only; the loop bound also leaves out slot 255.
                if (Tiles[j].IsBlank) {
                    return j;
                }
            }
            return -1;
        }

        public void SaveToFile(System.IO.StreamWriter sw)
        {
            // Writes all 256 tiles, blank ones included, so each tile keeps its slot position in
            // the file.
            sw.WriteLine("<Tileset name=\"{0}\">", SecurityElement.Escape(Name));
            foreach (var tile in Tiles) {
                tile.SaveToFile(sw);
            }
            sw.WriteLine("</Tileset>");
        }

        public bool LoadFromFile(System.Xml.Linq.XElement element)
        {
            // name must be present. Tiles load into slots in document order from slot 0, and slots
            // with no matching element keep their current content.
            Name = element.Attribute("name").Value;
            int i = 0;
            var tileElements = element.Elements("Tile");
            foreach (var tileElement in tileElements) {
                Tiles[i++].LoadFromFile(tileElement);
            }
            return true;
        }

        public bool LoadFromFile(System.Xml.XmlReader sr)
        {
            try {
                // The reader must be on the Tileset element. ReadToFollowing then moves forward to
                // each next Tile element in document order.
                Name = sr.GetAttribute("name");
                int i = 0;
                // At most 256 tiles are read.
                while (i < 256 && sr.ReadToFollowing("Tile")) {
                    // Tile.LoadFromFile catches its own exceptions and returns false. That result
                    // is not checked here, so reading goes on with the next tile.
                    Tiles[i++].LoadFromFile(sr);
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// One row's colours as packed in a single byte: background in the low four bits,
        /// foreground in the high four. Example: 0x41 gives background 1 and foreground 4, and
        /// ToByte packs them back to 0x41.
        /// </summary>
        public class ColourRow
        {
            public MSXColour.ColourName Background { get; set; }
            public MSXColour.ColourName Foreground { get; set; }

            public bool IsBlank
            {
                get
                {
                    // Blank means the default pair set by the parameterless constructor.
                    return Background == MSXColour.ColourName.Transparent && Foreground == MSXColour.ColourName.Black;
                }
            }

            public ColourRow() { Background = MSXColour.ColourName.Transparent; Foreground = MSXColour.ColourName.Black; }
            public ColourRow(byte value)
            {
                Background = (MSXColour.ColourName)(value & 15);
                Foreground = (MSXColour.ColourName)(value / 16);
            }
            public ColourRow(MSXColour.ColourName background, MSXColour.ColourName forground) { Background = background; Foreground = forground; }

            public override bool Equals(object other)
            {
                return Equals(other as ColourRow);
            }

            public virtual bool Equals(ColourRow data)
            {
                // If parameter is null, return false.
                if (data == null) {
                    return false;
                }

                // Optimization for a common success case.
                if (ReferenceEquals(this, data)) {
                    return true;
                }

                if (this.Foreground != data.Foreground || this.Background != data.Background) {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // Rows that are equal always give equal hashes.
                return ((int)Foreground + (int)Background);
            }

            /// <summary>
            /// The reference check comes first, so two nulls compare equal and one null compares
            /// unequal without calling Equals.
            /// </summary>
            public static bool operator ==(ColourRow item1, ColourRow item2)
            {
                // Check if item1 and item2 both point to same object
                if (ReferenceEquals(item1, item2)) {
                    return true;
                }

                // If item1 is null then they are not equal
                if (item1 is null || item2 is null) {
                    return false;
                }
                return item1.Equals(item2);
            }

            public static bool operator !=(ColourRow item1, ColourRow item2)
            {
                return !(item1 == item2);
            }

            public void CopyTo(ColourRow dest)
            {
                // Copies the values into the existing target row, so the two rows stay separate
                // objects.
                dest.Background = this.Background;
                dest.Foreground = this.Foreground;
            }

            // return a byte encoded with the colours
            public byte ToByte()
            {
                // Uses the same packing the byte constructor reads. ToString below writes this
                // byte as two hex digits, foreground digit first: foreground 15 over background 1
                // gives "F1".
                return (byte)((int)Background + ((int)Foreground * 16));
            }

            public override string ToString()
            {
                return string.Format("{0:X2}", ((int)Background + ((int)Foreground * 16)));
            }
        }

        // class for defining each 8x8 tile
        public class Tile
        {
            public string Name { get; set; }

            /// <summary>
            /// One byte per row, top to bottom. Bit 7 is the leftmost pixel, as the indexer and
            /// Draw read it.
            /// </summary>
            public byte[] Data { get; } = new byte[8];
            /// <summary>
            /// One colour pair per row, each its own object from Init. A set bit shows the row's
            /// foreground and a clear bit shows its background.
            /// </summary>
            public ColourRow[] ColourData { get; } = new ColourRow[8];

            public Tile()
            {
                Init();
            }

            public override bool Equals(object other)
            {
                return Equals(other as Tile);
            }

            /// <summary>
            /// Reads the 8 by 8 region at xStart, yStart and maps each pixel to its nearest palette
            /// colour. Per row, the first visible colour becomes the foreground and sets its bit,
            /// the first other colour becomes the background and leaves its bit clear, and any
            /// third colour is drawn as foreground. Example: red, red, blue, green gives bits
            /// 1,1,0,1 with red foreground and blue background.
            /// </summary>
            public static Tile FromBitmap(Bitmap bitmap, int xStart, int yStart)
            {
                Tile result = new Tile();
                for (short line = 0; line < 8; line++) {
                    MSXColour col1 = (MSXColour)MSXColour.MSX1Palette[MSXColour.ColourName.Transparent];
                    MSXColour col2 = (MSXColour)MSXColour.MSX1Palette[MSXColour.ColourName.Transparent];

                    for (short pixel = 0; pixel < 8; pixel++) {
                        MSXColour col3 = MSXColour.NearestColour(bitmap.GetPixel(xStart + pixel, yStart + line));
                        if (col3.Name != MSXColour.ColourName.Transparent) {
                            if (col1.Name == MSXColour.ColourName.Transparent || col1.Name == col3.Name) {
                                col1 = col3;
                                // Pixel 0 is the leftmost, so it goes to bit 7.
                                result.Set(7 - pixel, line);
                            } else if (col2.Name == MSXColour.ColourName.Transparent || col2.Name == col3.Name) {
                                col2 = col3;
                                // The tile is new and all its bits start clear, so this keeps the
                                // bit at 0.
                                result.Reset(7 - pixel, line);
                            } else {
                                result.Set(7 - pixel, line);
                            }
                        }
                    }
                    result.SetForeColour(line, col1.Name);
                    // A row with fewer than two visible colours gets Transparent for each missing
                    // one.
                    result.SetBackColour(line, col2.Name);
                }
                return result;

            }

            public bool IsBlank
            {
                get
                {
                    for (int i = 0; i < 8; i++) {
                        // Blank needs every pattern bit clear and every row at the default
                        // colours, so a row with other colours but no pixels still counts as used.
                        if (Data[i] != 0 || ColourData[i].IsBlank == false) {
                            return false;
                        }
                    }
                    return true;
                }
            }


            public virtual bool Equals(Tile tile)
            {
                // If parameter is null, return false.
                if (tile == null) {
                    return false;
                }

                // Optimization for a common success case.
                if (ReferenceEquals(this, tile)) {
                    return true;
                }

                // Compares row by row, both pattern byte and colour pair, using ColourRow == for
                // value equality.
                for (int i = 0; i < 8; i++) {
                    if (Data[i] != tile.Data[i] || ColourData[i] != tile.ColourData[i]) {
                        return false;
                    }
                }
                return true;
            }

            public override int GetHashCode()
            {
                int h = 0;
                for (int i = 0; i < 8; i++) {
                    // Sums the pattern bytes and colour hashes, so equal tiles get equal hashes.
                    h += (Data[i] + ColourData[i].GetHashCode());
                }
                return (h);
            }

            public static bool operator ==(Tile item1, Tile item2)
            {
                // Check if item1 and item2 both point to same object
                if (ReferenceEquals(item1, item2)) {
                    return true;
                }

                // If item1 is null then they are not equal
                if (item1 is null || item2 is null) {
                    return false;
                }
                return item1.Equals(item2);
            }

            public static bool operator !=(Tile item1, Tile item2)
            {
                return !(item1 == item2);
            }

            /// <summary>
            /// x is a bit number, not a column: 0 is the rightmost pixel and 7 the leftmost, unlike
            /// the indexer below. An x or y of 8 or more is ignored.
            /// </summary>
            public void Set(int x, int y)
            {
                // make sure we don't go out of bounds
                if (y < 8 && x < 8) {
                    Data[y] = Tools.SetBit(Data[y], (x));
                }
            }

            public bool IsSet(int x, int y)
            {
                // Uses the same bit numbering as Set and returns false for x or y of 8 or more.
                return y < 8 && x < 8 && Tools.GetBit(Data[y], x);

            }

            public void Reset(int x, int y)
            {
                // make sure we don't go out of bounds
                if (y < 8 && x < 8) {
                    Data[y] = Tools.ResetBit(Data[y], (x));
                }
            }

            /// <summary>
            /// Copies into the target's existing rows, so the two tiles never share a ColourRow.
            /// Name and BackgroundColour are not copied.
            /// </summary>
            public void CopyTo(Tile to)
            {
                for (int i = 0; i < 8; i++) {
                    to.Data[i] = this.Data[i];
                    ColourData[i].CopyTo(to.ColourData[i]);
                }
            }

            /// <summary>
            /// x is a column counted from the left and becomes bit 7 - x. This has no bounds check,
            /// unlike Set and Reset, so y must be 0 to 7.
            /// </summary>
            public bool this[int x, int y]
            {
                get
                {
                    return (Tools.GetBit(Data[(y)], (7 - x)));
                }

                set
                {
                    if (value) {
                        Data[y] = Tools.SetBit(Data[y], (7 - x));
                    } else {
                        Data[y] = Tools.ResetBit(Data[y], (7 - x));
                    }
                }
            }

            /// <summary>
            /// Each row gets its own ColourRow so rows can be changed on their own.
            /// BackgroundColour is what Draw shows for transparent cells.
            /// </summary>
            private void Init()
            {
                this.BackgroundColour = Color.Transparent;
                for (int i = 0; i < this.Data.Length; i++) {
                    this.Data[i] = 0;
                    ColourData[i] = new ColourRow();
                }
            }

            /// <summary>
            /// Eight rows give 16 hex digits, top row first.
            /// </summary>
            public string GetPatternBytes()
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 8; i++) {
                    sb.AppendFormat("{0:X2}", Data[i]);
                }
                return sb.ToString();
            }

            /// <summary>
            /// Hex digit pairs fill the rows from the top. A shorter string leaves the rest 0, an
            /// odd last digit is ignored, and the string may hold at most 16 digits.
            /// </summary>
            public void SetPatternBytes(string pattern)
            {
                // start with blank
                for (int i = 0; i < 8; i++) {
                    Data[i] = 0;
                }
                // then set up with values
                for (int i = 0; i < pattern.Length / 2; i++) {
                    Data[i] = Convert.ToByte(pattern.Substring(i * 2, 2), 16);
                }
            }

            /// <summary>
            /// Bytes past the eighth are ignored and missing ones give 0.
            /// </summary>
            public void SetPatternBytes(byte[] bytes)
            {
                // overwrite existing values
                for (int i = 0; i < 8; i++) {
                    Data[i] = (i < bytes.Length) ? bytes[i] : (byte)0;
                }
            }

            public void SetPatternBytes(int[] bytes)
            {
                // overwrite existing values
                for (int i = 0; i < 8; i++) {
                    // The cast keeps only the low 8 bits under the default unchecked arithmetic,
                    // so 256 becomes 0.
                    Data[i] = (i < bytes.Length) ? (byte)bytes[i] : (byte)0;
                }
            }

            /// <summary>
            /// Each row becomes two hex digits with the foreground first, so "F1" is foreground 15
            /// over background 1.
            /// </summary>
            public string GetColourBytes()
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 8; i++) {
                    sb.Append(ColourData[i].ToString());
                }
                return sb.ToString();
            }

            public byte[] GetColourBytesArray()
            {
                byte[] bytes = new byte[8];
                for (int i = 0; i < 8; i++) {
                    bytes[i] = ColourData[i].ToByte();
                }
                return bytes;
            }

            // set colour from a string of nibbles
            // i.e "43521a54"
            // Back, Fore, Back, Fore etc
            public void SetColourBytes(string pattern)
            {
                // start with blank
                for (int i = 0; i < 8; i++) {
                    // Rows are replaced by new default objects, not reset in place, so a row
                    // object taken from this tile earlier is no longer part of it.
                    ColourData[i] = new ColourRow();
                }
                // then set up with values
                for (int i = 0; i < pattern.Length / 2; i++) {
                    // In each pair the first hex digit is the foreground and the second the
                    // background: "41" gives foreground 4 and background 1. As with the pattern,
                    // at most 8 pairs fit.
                    byte b = (Convert.ToByte(pattern.Substring(i * 2, 2), 16));
                    int bg = b & 15;
                    int fg = b / 16;
                    ColourData[i].Background = (MSXColour.ColourName)bg;
                    ColourData[i].Foreground = (MSXColour.ColourName)fg;
                }
            }

            public void SetForeColour(short y, MSXColour.ColourName colour)
            {
                // y is the row, 0 to 7.
                ColourData[y].Foreground = colour;
            }

            public void SetBackColour(short y, MSXColour.ColourName colour)
            {
                ColourData[y].Background = colour;
            }


            public void SetColourBytes(short[] bytes)
            {
                // start with blank
                for (int i = 0; i < 8; i++) {
                    ColourData[i] = new ColourRow();
                }
                // then set up with values
                for (int i = 0; i < bytes.Length; i++) {
                    // Each short is read like a colour byte. At most 8 entries fit, and rows with
                    // no entry keep the default colours.
                    short b = (bytes[i]);
                    int bg = b & 15;
                    int fg = b / 16;
                    ColourData[i].Background = (MSXColour.ColourName)bg;
                    ColourData[i].Foreground = (MSXColour.ColourName)fg;
                }
            }

            /// <summary>
            /// The screen colour Draw paints for transparent cells; it is not saved to files.
            /// </summary>
            public Color BackgroundColour { get; set; }

            public Bitmap Draw(short size)
            {
                Bitmap b = new Bitmap(8 * size, 8 * size);
                Graphics g = Graphics.FromImage(b);
                for (int x = 0; x < 8; x++) {
                    for (int y = 0; y < 8; y++) {
                        // Here x is the row and y the column: bit 7 - y of row x chooses the row's
                        // foreground or background, and the square is drawn at column y, row x.
                        MSXColour.ColourName col = (Tools.GetBit(Data[x], 7 - y)) ?
                            ColourData[x].Foreground : ColourData[x].Background;
                        Brush brush;
                        if (col == MSXColour.ColourName.Transparent) {
                            brush = new SolidBrush(this.BackgroundColour);
                        } else {
                            brush = new SolidBrush(((MSXColour)MSXControls.MSXColour.MSX1Palette[(int)col]).Colour);
                        }
                        g.FillRectangle(brush,
                            y * size,
                            x * size,
                            size,
                            size);
                        // Each cell gets a new brush, disposed right after use.
                        brush.Dispose();
                    }
                }
                g.Dispose();
                return b;
            }

            public void SaveToFile(System.IO.StreamWriter sw)
            {
                // Pattern and colour are written as 16 hex digits each, in the forms
                // SetPatternBytes and SetColourBytes read back.
                sw.WriteLine("<Tile pattern=\"{0}\" colour=\"{1}\" name=\"{2}\" />",
                    GetPatternBytes(), GetColourBytes(), SecurityElement.Escape(Name));
            }

            public bool LoadFromFile(System.Xml.Linq.XElement element)
            {
                // pattern and colour must be present; name is optional.
                string p = element.Attribute("pattern").Value;
                string c = element.Attribute("colour").Value;
                Name = element.Attribute("name")?.Value;

                SetPatternBytes(p);
                SetColourBytes(c);
                return true;
            }

            public bool LoadFromFile(System.Xml.XmlReader sr)
            {
                // A missing pattern or colour, or bad hex, throws inside the try and makes the
                // method return false; Name may already have changed.
                try {
                    string p = sr.GetAttribute("pattern");
                    string c = sr.GetAttribute("colour");
                    Name = sr.GetAttribute("name");

                    SetPatternBytes(p);
                    SetColourBytes(c);
                    return true;
                } catch {
                    return false;
                }
            }
        }
    }
}
