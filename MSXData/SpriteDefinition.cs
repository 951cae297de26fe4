/*
 * Models a square sprite as a grid of palette colours indexed [column, row] and converts it to and
 * from hex layer strings for XML. Pixel data lives in grid, while Colour1, Colour2 and
 * SingleColour describe at most two layers. GetLayerBytes recalculates those three from the grid
 * each time it runs, so Data, SaveToFile and ToString encode the current pixels. Loading goes the
 * other way: Init clears the grid, then SetLayerBytes paints the first layer and, when there is
 * one, the second layer on top.
 */
using MSXControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace MSXData
{
    // class to define a 16 x 16 8x8 sprite
    public class SpriteDefinition
    {
        /// <summary>
        /// Indexed [column, row], x then y, matching the loops in every method below; drawSprite
        /// and ReplaceColour also check cells for null.
        /// </summary>
        public MSXColour[,] grid;   // the underlying data array 

        /// <summary>
        /// size is the side length in pixels. SpriteSize must be set before Init, which loops over
        /// it, and SingleColour starts true so only layer one is written.
        /// </summary>
        public SpriteDefinition(short size)
        {
            SpriteSize = size;
            grid = new MSXColour[size, size];
            Init();
            Colour1 = (MSXColour)MSXColour.MSX1Palette[1];    // guess some colours
            Colour2 = (MSXColour)MSXColour.MSX1Palette[2];
            SingleColour = true;
            Name = "";
            GroupName = "";
        }

        // clear the data
        // =======================
        public void Init()
        {
            // Every cell is set to palette entry 0. SingleColour is reset as well, so a loader
            // starts from a single-layer sprite and turns layer two on only when it reads one.
            for (int col = 0; col < SpriteSize; col++) {
                for (int row = 0; row < SpriteSize; row++) {
                    grid[col, row] = (MSXColour)MSXColour.MSX1Palette[0];
                }
            }
            SingleColour = true;
        }

        public short SpriteSize { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Hyphens are removed before spaces become underscores. Example: Name "big-ship 2" becomes
        /// "bigship_2" and then "BIGSHIP_2".
        /// </summary>
        public string LabelName { get { return Name.Replace("-", "").Replace(' ', '_').Replace("__", "_").ToUpper(); } }
        public string Title
        {
            get
            {
                // A null or empty group gives the plain name.
                if (!string.IsNullOrEmpty(GroupName)) {
                    return string.Format("{0} ({1})", Name, GroupName);
                } else {
                    return Name;
                }
            }
        }

        public MSXColour Colour1 { get; set; }
        public MSXColour Colour2 { get; set; }
        public bool SingleColour { get; set; }

        // data in string form
        public string Data
        {
            get
            {
                // The left operand runs first, so GetLayerBytes(0) has already recalculated
                // SingleColour before it is read here. A 16 by 16 sprite gives 64 hex digits for
                // one layer or 128 for two.
                return GetLayerBytes(0) + (SingleColour ? "" : GetLayerBytes(1));
            }
        }

        /// <summary>
        /// The target must already have a grid at least SpriteSize on each side; SpriteSize itself
        /// is not copied.
        /// </summary>
        public void CopyTo(SpriteDefinition d)
        {
            for (int col = 0; col < SpriteSize; col++) {
                for (int row = 0; row < SpriteSize; row++) {
                    d.grid[col, row] = grid[col, row];
                }
            }
            d.Colour1 = Colour1;
            d.Colour2 = Colour2;
            // SingleColour is copied, not worked out from the two colours, which differ in a
            // single-colour sprite too.
            d.SingleColour = SingleColour;
            d.Name = Name;
            d.GroupName = GroupName;
        }

        //analyze the layout and determine the layers and coliur
        public void DetermineColours()
        {
            // Scans row by row, left to right. The first non-transparent colour becomes Colour1
            // and the first colour with a different name becomes Colour2. Any third colour is
            // ignored here and encodes as 0 in both layers. Example: red, then blue, then green
            // gives Colour1 red and Colour2 blue. With no visible pixels the old colours are kept.
            List<MSXColour> cols = new List<MSXColour>();

            for (int row = 0; row < SpriteSize; row++) {
                for (int col = 0; col < SpriteSize; col++) {
                    MSXColour c = grid[col, row];
                    if (c.Name != MSXColour.ColourName.Transparent) {
                        if (cols.Count == 0) {
                            cols.Add(c);
                        } else {
                            if (c.Name != cols[0].Name) {
                                if (cols.Count == 1) {
                                    cols.Add(c);
                                }
                            }
                        }
                    }
                }
            }
            // SingleColour is worked out again from scratch each time, so painting out the second
            // colour turns layer two off.
            SingleColour = true;
            if (cols.Count > 0) {
                Colour1 = cols[0];
            }

            if (cols.Count > 1) {
                Colour2 = cols[1];
                SingleColour = false;
            }
        }


        /// <summary>
        /// Recalculates the colours before encoding, so the layer follows the current pixels.
        /// Output is the left 8 columns for all rows, then the right columns for all rows, two hex
        /// digits per row. For 16x16 that is 32 bytes; an 8x8 sprite has no right half.
        /// </summary>
        public string GetLayerBytes(short layer)
        {
            DetermineColours();
            StringBuilder sb = new StringBuilder();
            {
                StringBuilder sb2 = new StringBuilder();
                for (int row = 0; row < SpriteSize; row++) {
                    int col = 0;
                    string s = "";
                    // Column 0 becomes the most significant bit. Example: a row with only columns
                    // 0 and 7 set gives "10000001", written as 81.
                    for (col = 0; col < 8; col++) {
                        // On a single-colour sprite both layers encode Colour1.
                        if (layer == 0 || SingleColour) {
                            s += (grid[col, row] == Colour1) ? "1" : "0";
                        } else {
                            s += (grid[col, row] == Colour2) ? "1" : "0";
                        }
                    }
                    sb.AppendFormat("{0:X2}", Convert.ToInt32(s, 2));
                    s = "";
                    // col carries on from 8, so this reads the right half. On an 8 by 8 sprite the
                    // loop does not run and nothing is added.
                    for (; col < SpriteSize; col++) {
                        if (layer == 0 || SingleColour) {
                            s += (grid[col, row] == Colour1) ? "1" : "0";
                        } else {
                            s += (grid[col, row] == Colour2) ? "1" : "0";
                        }
                    }
                    if (SpriteSize > 8)
                        sb2.AppendFormat("{0:X2}", Convert.ToInt32(s, 2));
                }
                return (sb.ToString() + sb2.ToString());
            }
        }

        public void SetLayerBytes(string data, MSXColour c)
        {
            int xoffset = 0;
            int yoffset = 0;
            // Reads exactly 32 bytes, 64 hex digits, in the order GetLayerBytes writes. Bytes 0 to
            // 15 are rows 0 to 15 of columns 0 to 7, and bytes 16 to 31 are the same rows of
            // columns 8 to 15, so the grid must be 16 by 16. Only 1 bits are painted and 0 bits
            // leave a cell as it was. That is why callers run Init first, and why a second layer
            // overwrites the first where both are set.
            for (int i = 0; i < (2 * 8 * 2); i++) {
                if (i == 16) {
                    xoffset = xoffset + 8;
                    yoffset = 0;
                }
                // Example: "A0" is 160, binary 10100000, so columns 0 and 2 of this row take
                // colour c.
                string s = Convert.ToString(Convert.ToInt32(data.Substring(i * 2, 2), 16), 2).PadLeft(8, '0');
                for (int j = 0; j < 8; j++) {
                    if (s[j] == '1') {
                        grid[xoffset + j, yoffset] = c;
                    }
                }
                yoffset++;
            }
        }

        /// <summary>
        /// Paints one byte in the same order SetLayerBytes uses, and likewise only for 1 bits.
        /// Example: index 18 is row 2 of the right half, so byte 0x80 paints cell [8, 2].
        /// </summary>
        public void SetByte(int index, byte data, MSXColour colour)
        {
            string s = Convert.ToString(data, 2).PadLeft(8, '0');
            int yoffset = index;
            int xoffset = 0;
            if (index > 15) {
                xoffset = 8;
                yoffset = index - 16;
            }
            for (int j = 0; j < 8; j++) {
                if (s[j] == '1') {
                    grid[xoffset + j, yoffset] = colour;
                }
            }
        }

        /// <summary>
        /// size is the number of screen pixels per sprite pixel, so each cell is filled as a size
        /// by size square. Null and transparent cells share one brush, which is disposed once at
        /// the end. Each other cell gets its own brush, disposed right after use.
        /// </summary>
        public Bitmap drawSprite(short size)
        {
            Bitmap b = new Bitmap(SpriteSize * size, SpriteSize * size);
            Graphics g = Graphics.FromImage(b);
            SolidBrush transparent = new SolidBrush(Color.Transparent);

            for (int x = 0; x < SpriteSize; x++) {
                for (int y = 0; y < SpriteSize; y++) {
                    Brush brush;
                    if (grid[x, y] == null || grid[x, y].Name == MSXColour.ColourName.Transparent) {
                        brush = transparent;
                    } else {
                        brush = new SolidBrush(grid[x, y].Colour);
                    }
                    g.FillRectangle(brush,
                        x * size,
                        y * size,
                        size,
                        size);
                    if (brush != transparent)
                        brush.Dispose();
                }
            }
            transparent.Dispose();
            g.Dispose();
            return b;
        }

        public void SaveToFile(StreamWriter sw)
        {
            // Colours are stored as the numeric value of the colour name. LoadFromFile converts
            // that number back through the palette. The names are escaped for XML.
            sw.Write("<Sprite name=\"{0}\" groupname=\"{1}\" layer1=\"{2}\" colour1=\"{3}\"",
                SecurityElement.Escape(Name), SecurityElement.Escape(GroupName), GetLayerBytes(0), Convert.ToInt16(Colour1.Name));
            // The GetLayerBytes(0) call in the argument list has already refreshed SingleColour,
            // so this test matches the current pixels.
            if (!SingleColour) {
                sw.Write(" layer2=\"{0}\" colour2=\"{1}\"",
                    GetLayerBytes(1), Convert.ToInt16(Colour2.Name));
            }
            sw.WriteLine(" />");
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Builds the same element text that SaveToFile writes, ending in a newline.
            sb.AppendFormat("<Sprite name=\"{0}\" groupname=\"{1}\" layer1=\"{2}\" colour1=\"{3}\"",
                SecurityElement.Escape(Name), SecurityElement.Escape(GroupName), GetLayerBytes(0), Convert.ToInt16(Colour1.Name));
            if (!SingleColour) {
                sb.AppendFormat(" layer2=\"{0}\" colour2=\"{1}\"",
                    GetLayerBytes(1), Convert.ToInt16(Colour2.Name));
            }
            sb.AppendLine(" />");
            return sb.ToString();
        }

        public bool LoadFromFile(XElement element)
        {
            // name must be present; groupname is optional and becomes empty when missing.
            Name = element.Attribute("name").Value;
            GroupName = element.Attribute("groupname")?.Value ?? "";
            var layer1 = element.Attribute("layer1");
            var colour1 = element.Attribute("colour1");
            var layer2 = element.Attribute("layer2");
            var colour2 = element.Attribute("colour2");
            // Without layer one, only the two names have been changed.
            if (layer1 == null || string.IsNullOrEmpty(layer1.Value)) {
                return false;
            }
            Init();
            // A missing colour1 keeps the Colour1 the sprite already had. The stored number is
            // cast to ColourName before indexing the palette, the reverse of SaveToFile.
            if (colour1 != null && !string.IsNullOrEmpty(colour1.Value)) {
                Colour1 = (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)Convert.ToInt16(colour1.Value)];
            }
            SetLayerBytes(layer1.Value, Colour1);
            if (layer2 != null && !string.IsNullOrEmpty(layer2.Value)) {
                if (colour2 != null && !string.IsNullOrEmpty(colour2.Value)) {
                    Colour2 = (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)Convert.ToInt16(colour2.Value)];
                }
                SetLayerBytes(layer2.Value, Colour2);
                // Init set SingleColour to true, so the sprite becomes two-layer only when layer2
                // is present.
                SingleColour = false;
            }
            return true;
        }

        public bool LoadFromFile(System.Xml.XmlReader sr)
        {
            // Any exception, such as a bad number or a layer string shorter than 64 hex digits,
            // makes the method return false. Name, GroupName and part of the grid may already have
            // changed by then.
            try {
                Name = sr.GetAttribute("name");
                // A missing groupname leaves GroupName null here, unlike the XElement version;
                // Title treats null as no group.
                GroupName = sr.GetAttribute("groupname");
                var layer1 = sr.GetAttribute("layer1");
                var colour1 = sr.GetAttribute("colour1");
                var layer2 = sr.GetAttribute("layer2");
                var colour2 = sr.GetAttribute("colour2");
                if (string.IsNullOrEmpty(layer1)) {
                    return false;
                }
                Init();
                if (!string.IsNullOrEmpty(colour1)) {
                    Colour1 = (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)Convert.ToInt16(colour1)];
                }
                SetLayerBytes(layer1, Colour1);
                if (!string.IsNullOrEmpty(layer2)) {
                    if (!string.IsNullOrEmpty(colour2)) {
                        Colour2 = (MSXColour)MSXColour.MSX1Palette[(MSXColour.ColourName)Convert.ToInt16(colour2)];
                    }
                    SetLayerBytes(layer2, Colour2);
                    SingleColour = false;
                }
                return true;
            } catch {
                return false;
            }
        }

        public void ReplaceColour(MSXColour.ColourName src, MSXColour.ColourName dest)
        {
            // Matches cells by colour name and gives them the palette entry for dest, skipping
            // null cells. Colour1, Colour2 and SingleColour are left alone, but GetLayerBytes
            // recalculates them before the next encode.
            for (int col = 0; col < SpriteSize; col++) {
                for (int row = 0; row < SpriteSize; row++) {
                    if (grid[col, row] != null) {
                        if (grid[col, row].Name == src) {
                            grid[col, row] = (MSXColour)MSXColour.MSX1Palette[dest];
                        }
                    }
                }
            }
        }

    }
}
