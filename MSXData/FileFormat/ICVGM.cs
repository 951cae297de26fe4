/*
 * Reads a text file of DB data lines grouped under header lines, and builds screen layouts (NAME),
 * tilesets (PATTERN), tile colours (COLOR and MCOLOR) and single-colour sprites (SPATT). Load goes
 * line by line: any line that is not DB, blank or a comment closes the open section through
 * finishCurrentSection, which stores the object being built, and opens the next section. Each DB
 * line is parsed as hex and routed by the open section, which moves the shared cursor fields.
 * COLOR and MCOLOR change tilesets already loaded, counted from firstTileset, so a PATTERN section
 * must come first. At the end the first layout is pointed at that tileset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using MSXControls;

namespace MSXData.FileFormat
{
    public class ICVGM : IFileFormat
    {
        /// <summary>
        /// DB lines under NONE have no case in the switch, so their data is discarded.
        /// </summary>
        private enum FileSection
        {
            NONE,
            NAME,
            PATTERN,
            COLOR,
            SPRITE,
            MCOLOR
        };

        public List<SpriteDefinition> SpriteDefinitions { get; set; }
        public List<Tileset> Tilesets { get; set; }
        public List<ScreenLayout> ScreenLayouts { get; set; }

        private SpriteDefinition currentSprite;
        private ScreenLayout currentScreenLayout;
        private Tileset currentTileset;
        /// <summary>
        /// Cursor into the current layout: x runs 0 to 31 across and y runs 0 to 23 down.
        /// </summary>
        private int x = 0, y = 0;
        /// <summary>
        /// Tile and row cursor: 8 rows per tile and 256 tiles per tileset.
        /// </summary>
        private int tile = 0, row = 0;
        /// <summary>
        /// Index in Tilesets of the first tileset made by the latest PATTERN section; COLOR, MCOLOR
        /// and the final layout link use it.
        /// </summary>
        private int firstTileset = 0;
        /// <summary>
        /// Index of currentTileset while MCOLOR data is read.
        /// </summary>
        private int tileset = 0;
        /// <summary>
        /// Bytes written so far to the current sprite, 32 per sprite.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// Stores the object the closing section was building in its list. COLOR and MCOLOR only
        /// change tilesets that already exist, so nothing is added for them.
        /// </summary>
        private void finishCurrentSection(FileSection section)
        {
            switch (section)
            {
                case FileSection.NAME:
                    if (currentScreenLayout != null)
                    {
                        ScreenLayouts.Add(currentScreenLayout);
                        currentScreenLayout = null;
                    }
                    break;
                case FileSection.PATTERN:
                    // A tileset started after the last full 256 tiles holds no data and is dropped.
                    if (currentTileset != null && (tile > 0 || row > 0))
                    {
                        Tilesets.Add(currentTileset);
                        currentTileset = null;
                    }
                    break;
                case FileSection.SPRITE:
                    // A sprite started after the last full 32 bytes holds no data and is dropped.
                    if (currentSprite != null && index > 0)
                    {
                        SpriteDefinitions.Add(currentSprite);
                        currentSprite = null;
                    }
                    break;
            }
        }

        public bool Load(string filename)
        {
            // Every list and cursor is cleared, so each call rebuilds the lists from this file
            // alone.
            SpriteDefinitions = new List<SpriteDefinition>();
            Tilesets = new List<Tileset>();
            ScreenLayouts = new List<ScreenLayout>();

            currentSprite = null;
            index = 0;
            currentScreenLayout = null;
            x = y = 0;
            currentTileset = null;
            tile = row = 0;
            firstTileset = 0;
            tileset = 0;

            using (StreamReader sr = File.OpenText(filename))
            {
                FileSection section = FileSection.NONE;
                string s = "";
                while ((s = sr.ReadLine()) != null)
                {
                    // Only leading space is trimmed.
                    var line = s.TrimStart();

                    // Blank lines and comments leave the current section open.
                    if (line.Length == 0 || line.StartsWith(";"))
                        continue;

                    // DB is matched ignoring case, so a line such as "db ..." is data for the open
                    // section.
                    if (!line.StartsWith("DB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Any other non-DB line closes the current section.
                        finishCurrentSection(section);

                        // Header words are matched as prefixes, ignoring case.
                        if (line.StartsWith("NAME", StringComparison.InvariantCultureIgnoreCase))
                        {
                            section = FileSection.NAME;
                            currentScreenLayout = new ScreenLayout()
                            {
                                Name = $"Layout_DAT_{ScreenLayouts.Count:00}"
                            };
                            x = y = 0;
                        }
                        else if (line.StartsWith("PATTERN", StringComparison.InvariantCultureIgnoreCase))
                        {
                            section = FileSection.PATTERN;
                            currentTileset = new Tileset()
                            {
                                Name = $"Tileset_DAT_{Tilesets.Count:00}"
                            };
                            tile = row = 0;
                            // Taken before any tileset of this section is added, so it indexes the
                            // section's first tileset.
                            firstTileset = Tilesets.Count;
                        }
                        else if (line.StartsWith("COLOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            section = FileSection.COLOR;
                            tile = 0;
                        }
                        else if (line.StartsWith("MCOLOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            section = FileSection.MCOLOR;
                            tile = row = 0;
                            // MCOLOR rows go back to the first tileset of the last PATTERN section
                            // and move forward as each 256 tiles fill while another is loaded, so a
                            // PATTERN section must come before it or this index throws.
                            currentTileset = Tilesets[firstTileset];
                            tileset = firstTileset;
                        }
                        else if (line.StartsWith("SPATT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            section = FileSection.SPRITE;
                            index = 0;
                            currentSprite = new SpriteDefinition(16)
                            {
                                Name = $"SPRITE_DAT_{SpriteDefinitions.Count:00}",
                                SingleColour = true
                            };
                        }
                        else
                        {
                            section = FileSection.NONE;
                        }

                        // Data may follow a header on the same line. Only an uppercase "DB " is
                        // found here, and without one the rest of the line is dropped.
                        int dbStart = line.IndexOf("DB ");
                        line = (dbStart >= 0) ? line.Substring(dbStart) : "";
                    }

                    if ((line.Length > 0)  && line.StartsWith("DB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Each comma-separated item loses its first character and the rest is
                        // parsed as hex; a non-hex item throws FormatException. The sequence is
                        // lazy, so it is parsed again on each pass, as in COLOR.
                        IEnumerable<short> data = line.Substring(2).Trim().Split(new char[] { ',' }).Select(b => Convert.ToInt16(b.Substring(1), 16));

                        switch (section)
                        {
                            case FileSection.NAME:
                                foreach (short d in data)
                                {
                                    // The grid is 32 by 24, so entries after the 768th are
                                    // ignored.
                                    if (y < 24)
                                    {
                                        currentScreenLayout.Data[x++, y] = d;
                                        if (x == 32)
                                        {
                                            ++y;
                                            x = 0;
                                        }
                                    }
                                }
                                break;
                            case FileSection.COLOR:
                                {
                                    // Each tileset pass restarts at the same tile, so up to three
                                    // tilesets get the same colours.
                                    int oldtile = tile;

                                    // One colour table is applied to up to three tilesets, counted
                                    // from firstTileset.
                                    for (int t=0; t<3; ++t)
                                    {
                                        if (t + firstTileset >= Tilesets.Count)
                                        {
                                            break;
                                        }

                                        tile = oldtile;

                                        foreach (short d in data)
                                        {
                                            // One byte colours 8 tiles, filling all 8 rows of each
                                            // with that byte, so 32 bytes cover a 256-tile set;
                                            // for example, the third byte of the section colours
                                            // tiles 16 to 23.
                                            for (int n=0; n<8; ++n)
                                            {
                                                List<short> colour = new List<short>();
                                                for (int m = 0; m < 8; ++m)
                                                {
                                                    colour.Add(d);
                                                }

                                               Tilesets[firstTileset + t].Tiles[tile + n].SetColourBytes(colour.ToArray());
                                            }

                                            tile += 8;
                                        }
                                    }
                                }
                                break;
                            case FileSection.MCOLOR:
                                {

                                    foreach (short d in data)
                                    {
                                        // Each byte gives one row of the current tile its own
                                        // colour, 8 bytes per tile.
                                        currentTileset.Tiles[tile].ColourData[row++] = new Tileset.ColourRow((byte)d);
                                        if (row == 8)
                                        {
                                            ++tile;
                                            row = 0;

                                            if (tile == 256 && tileset + 1 < Tilesets.Count)
                                            {
                                                currentTileset = Tilesets[++tileset];
                                                tile = 0;
                                            }
                                        }
                                    }

                                    // Rechecked after the loop as well, since the line's last row
                                    // may end a tileset; with no further tileset loaded, more rows
                                    // throw.
                                    if (tile == 256 && tileset + 1 < Tilesets.Count)
                                    {
                                        currentTileset = Tilesets[++tileset];
                                        tile = 0;
                                    }
                                }
                                break;
                            case FileSection.SPRITE:
                                {

                                    foreach (short d in data)
                                    {
                                        currentSprite.SetByte(index++, (byte)d, currentSprite.Colour1);
                                    }

                                    // Checked once per DB line, after all its bytes are stored.
                                    if (index == 32)
                                    {
                                        SpriteDefinitions.Add(currentSprite);
                                        index = 0;
                                        currentSprite = new SpriteDefinition(16)
                                        {
                                            Name = $"SPRITE_DAT_{SpriteDefinitions.Count:00}",
                                            SingleColour = true
                                        };
                                    }
                                }
                                break;
                            case FileSection.PATTERN:
                                {

                                    foreach (short d in data)
                                    {
                                        // Each byte is one pixel row of a tile. Eight bytes finish
                                        // a tile and 256 tiles finish a tileset, which is added at
                                        // once and replaced by a fresh one.
                                        currentTileset.Tiles[tile].Data[row++]= (byte)d;
                                        if (row == 8)
                                        {
                                            ++tile;
                                            row = 0;

                                            if (tile == 256)
                                            {
                                                Tilesets.Add(currentTileset);
                                                currentTileset = new Tileset()
                                                {
                                                    Name = $"Tileset_DAT_{Tilesets.Count:00}"
                                                };
                                                tile = 0;
                                            }
                                        }
                                    }

                                    if (tile == 256)
                                    {
                                        Tilesets.Add(currentTileset);
                                        currentTileset = new Tileset()
                                        {
                                            Name = $"Tileset_DAT_{Tilesets.Count:00}"
                                        };
                                        tile = 0;
                                    }
                                }
                                break;
                        }
                    }
                }

                sr.Close();
                // Closes the last section, which has no later header to close it.
                finishCurrentSection(section);

                // The first layout gets firstTileset in all three tileset entries, which is the
                // first tileset of the last PATTERN section; other layouts are not changed here.
                if ((ScreenLayouts.Count > 0) && (Tilesets.Count > 0))
                {
                    ScreenLayouts[0].Tileset[0] = firstTileset;
                    ScreenLayouts[0].Tileset[1] = firstTileset;
                    ScreenLayouts[0].Tileset[2] = firstTileset;
                }
            }

            // Reached whenever the whole file is read; a missing file or a bad hex item throws
            // instead.
            return true;
        }
    }
}
