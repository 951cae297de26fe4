/*
 * Tests MSXData's sprite, tile, tileset, screen layout and image import types by calling them
 * directly, along with its tone player, enum helper, bit helpers, source-line parser and list
 * stack extensions. The helpers Colour, Cells, Written and TwoColourSprite build fixtures and
 * snapshots. Each fact makes its own objects, so no state passes between tests. Most facts save
 * and then load back, checking both the XElement reader and the XmlReader reader. The tone test
 * runs the player in a separate process against a temporary home folder and reads the WAV file it
 * leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using MSXControls;
using MSXData;
using Xunit;
using static MSXControls.MSXColour.ColourName;

namespace MSXSpriteEditor.Tests
{
    /// <summary>
    /// MSXData's own calls, made directly as a program on the library makes them.
    /// </summary>
    public class DataLibraryTests
    {
        static MSXColour Colour(MSXColour.ColourName name)
        {
            // The palette maps each name to its colour. The tests compare colours by Name, not by
            // reference.
            return (MSXColour)MSXColour.MSX1Palette[name];
        }

        static IEnumerable<MSXColour.ColourName> Cells(SpriteDefinition sprite)
        {
            // Reads the 16x16 grid row by row: x is i % 16 and y is i / 16, so i = 17 is grid[1,
            // 1]. ToArray fixes a snapshot, so later grid changes don't alter a result taken
            // earlier. Every cell must be non-null, because Name is read from each one.
            return Enumerable.Range(0, 256).Select(i => sprite.grid[i % 16, i / 16].Name).ToArray();
        }

        /// <summary>
        /// What a SaveToFile(StreamWriter) writes.
        /// </summary>
        static string Written(Action<StreamWriter> save)
        {
            using (var stream = new MemoryStream())
            {
                // The writer is left undisposed, and only the using disposes the stream.
                var writer = new StreamWriter(stream);
                save(writer);
                // StreamWriter buffers its output, so without Flush the stream could still be
                // short or empty when ToArray runs.
                writer.Flush();
                // StreamWriter(Stream) writes UTF-8 without a byte order mark, so the decoded text
                // starts with the first character written and can be compared to ToString as it
                // is.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// White at the two ends of row 0's left half, dark red at the left of row 15's right half.
        /// </summary>
        static SpriteDefinition TwoColourSprite()
        {
            var sprite = new SpriteDefinition(16) { Name = "bat", GroupName = "cave" };
            // The chained assignment puts the same colour instance in both cells. The cells are x
            // 0 and x 7 of row 0, so byte 0 of the left half has bits 7 and 0 set: 0x81.
            sprite.grid[0, 0] = sprite.grid[7, 0] = Colour(White);
            // x 8 is in the right half and row 15 is its last row, so this cell is byte 16 + 15 =
            // 31, bit 7: 0x80.
            sprite.grid[8, 15] = Colour(DarkRed);
            return sprite;
        }

        [Fact]
        public void LayerBytesOfADrawnSpriteDrawItAgain()
        {
            var sprite = TwoColourSprite();
            // Each layer is 32 bytes written as 64 hex digits. Layer 1 holds White's 0x81 in byte
            // 0, and layer 2 holds DarkRed's 0x80 in its last byte.
            string layer1 = "81" + new string('0', 62), layer2 = new string('0', 62) + "80";
            Assert.Equal(new[] { layer1, layer2 }, new[] { sprite.GetLayerBytes(0), sprite.GetLayerBytes(1) });
            // Data is the two layers joined, 128 digits for a two-colour sprite.
            Assert.Equal(layer1 + layer2, sprite.Data);
            Assert.Equal(new[] { White, DarkRed }, new[] { sprite.Colour1.Name, sprite.Colour2.Name });

            var copy = new SpriteDefinition(16);
            // Each SetLayerBytes call draws only that layer's set bits in the given colour.
            // Together the two calls must rebuild every cell of the original.
            copy.SetLayerBytes(layer1, Colour(White));
            copy.SetLayerBytes(layer2, Colour(DarkRed));
            Assert.Equal(Cells(sprite), Cells(copy));
            // Bytes 16 to 31 are the right half
            copy.SetByte(31, 0x01, Colour(Cyan));
            // Byte 31 is row 15 of the right half, and mask 0x01 is its rightmost column, x 15.
            Assert.Equal(Cyan, copy.grid[15, 15].Name);

            // One colour left: a single layer
            sprite.grid[8, 15] = Colour(Transparent);
            // With only White left, Data drops the second layer and holds just layer 1's 64
            // digits.
            Assert.Equal(layer1, sprite.Data);
            Assert.True(sprite.SingleColour);

            // An 8x8 sprite has no right half
            var small = new SpriteDefinition(8);
            small.grid[0, 7] = Colour(White);
            // Cell (0, 7) is bit 7 of byte 7. An 8x8 sprite has only 8 bytes, which makes 16 hex
            // digits.
            Assert.Equal("0000000000000080", small.GetLayerBytes(0));
        }

        [Fact]
        public void SavedSpriteLoadsBackThroughBothReaders()
        {
            var sprite = TwoColourSprite();
            // The method group SaveToFile converts to the Action<StreamWriter> that Written runs.
            string xml = Written(sprite.SaveToFile);
            Assert.Equal(sprite.ToString(), xml);

            var fromElement = new SpriteDefinition(16);
            Assert.True(fromElement.LoadFromFile(XElement.Parse(xml)));
            var fromReader = new SpriteDefinition(16);
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                // The XmlReader overload of LoadFromFile starts from a reader placed on the Sprite
                // element, so the reader is moved there first.
                reader.ReadToFollowing("Sprite");
                Assert.True(fromReader.LoadFromFile(reader));
            }
            foreach (var loaded in new[] { fromElement, fromReader })
            {
                Assert.Equal(new[] { "bat", "cave" }, new[] { loaded.Name, loaded.GroupName });
                Assert.False(loaded.SingleColour);
                // Both readers must produce the same name, group, colour count and cells as the
                // saved sprite.
                Assert.Equal(Cells(sprite), Cells(loaded));
            }

            // Without a colour the current one draws; without a pattern, or with a colour that is no
            // number, nothing is loaded.
            var keep = new SpriteDefinition(16) { Colour1 = Colour(Cyan) };
            // The pattern 0x80 in byte 0 sets cell (0, 0). There is no colour1 attribute, so the
            // Cyan set beforehand draws it.
            Assert.True(keep.LoadFromFile(XElement.Parse("<Sprite name=\"dot\" layer1=\"80" + new string('0', 62) + "\" />")));
            Assert.Equal(Cyan, keep.grid[0, 0].Name);
            // An empty layer1 attribute makes LoadFromFile return false.
            Assert.False(new SpriteDefinition(16).LoadFromFile(XElement.Parse("<Sprite name=\"x\" layer1=\"\" />")));
            // A colour1 of "red" is not a number, so the reader refuses this sprite.
            using (var reader = XmlReader.Create(new StringReader("<Sprite name=\"x\" layer1=\"" + new string('0', 64) + "\" colour1=\"red\" />")))
            {
                reader.ReadToFollowing("Sprite");
                Assert.False(new SpriteDefinition(16).LoadFromFile(reader));
            }
        }

        [Fact]
        public void ReplaceColourRecoloursItsCellsAndDrawShowsEachAtItsPlace()
        {
            var sprite = TwoColourSprite();
            // A null cell is allowed in the grid, and the test expects ReplaceColour to leave it
            // null.
            sprite.grid[4, 4] = null;
            sprite.ReplaceColour(White, LightYellow);
            // Cell (1, 0) was never drawn, so it reads as Transparent, the grid's starting colour.
            Assert.Equal(new[] { LightYellow, LightYellow, DarkRed, Transparent }, new[] { sprite.grid[0, 0].Name, sprite.grid[7, 0].Name, sprite.grid[8, 15].Name, sprite.grid[1, 0].Name });
            Assert.Null(sprite.grid[4, 4]);

            // drawSprite(3) makes each cell a 3x3 block, so 16 cells times 3 gives 48 pixels.
            // Pixel (7 * 3 + 2, 2) is the last pixel inside cell (7, 0).
            using (var picture = sprite.drawSprite(3))
            {
                Assert.Equal(new Size(48, 48), picture.Size);
                Assert.Equal(Colour(LightYellow).Colour.ToArgb(), picture.GetPixel(7 * 3 + 2, 2).ToArgb());
                Assert.Equal(Colour(DarkRed).Colour.ToArgb(), picture.GetPixel(8 * 3, 15 * 3 + 2).ToArgb());
                // Both the transparent cell (1, 0) and the null cell (4, 4) draw with alpha 0.
                Assert.Equal(0, picture.GetPixel(3, 0).A);
                Assert.Equal(0, picture.GetPixel(4 * 3 + 1, 4 * 3 + 1).A);
            }
        }

        [Fact]
        public void SpriteSetLoadSkipsSpritesWithoutAPatternAndReplacesItsList()
        {
            var set = new SpriteSet { Name = "enemies" };
            // A new SpriteSet already holds a first sprite, and TwoColourSprite is copied into it.
            TwoColourSprite().CopyTo(set.Sprites[0]);
            var loaded = new SpriteSet();
            Assert.True(loaded.LoadFromFile(XElement.Parse(Written(set.SaveToFile))));
            Assert.Equal("enemies", loaded.Name);
            // Single requires exactly one sprite after loading, so loading replaces the list
            // instead of adding to it.
            Assert.Equal(Cells(set.Sprites[0]), Cells(loaded.Sprites.Single()));

            var partial = new SpriteSet();
            // The first sprite has an empty pattern and is skipped. colour1="15" is palette index
            // 15, which the test expects to be White.
            partial.LoadFromFile(XElement.Parse("<SpriteSet><Sprite name=\"blank\" layer1=\"\" /><Sprite name=\"dot\" layer1=\"80" + new string('0', 62) + "\" colour1=\"15\" /></SpriteSet>"));
            // There is no name attribute, so the set keeps the name "default".
            Assert.Equal("default", partial.Name);
            Assert.Equal(new[] { "dot" }, partial.Sprites.Select(s => s.Name));
            Assert.Equal(White, partial.Sprites[0].grid[0, 0].Name);
        }

        [Fact]
        public void TilePatternAndColourBytesGoBothWays()
        {
            var tile = new Tileset.Tile();
            // Three bytes are given, and the other five of the tile's 8 pattern bytes read back as
            // 00.
            tile.SetPatternBytes("183C7E");
            Assert.Equal("183C7E0000000000", tile.GetPatternBytes());
            // The byte[] and int[] overloads pad the same way as the hex string.
            tile.SetPatternBytes(new byte[] { 1, 2 });
            Assert.Equal("0102000000000000", tile.GetPatternBytes());
            tile.SetPatternBytes(new[] { 255 });
            Assert.Equal("FF00000000000000", tile.GetPatternBytes());

            // Low nibble the background, high nibble the foreground; uncovered rows are the default
            tile.SetColourBytes("41F0");
            // 0x41 has low nibble 1, which is Black for the background, and high nibble 4, which
            // is DarkBlue for the foreground.
            Assert.Equal(new[] { Black, DarkBlue }, new[] { tile.ColourData[0].Background, tile.ColourData[0].Foreground });
            // Rows 2 to 7 were not given, so they keep 0x10: foreground 1 on background 0.
            Assert.Equal("41F0101010101010", tile.GetColourBytes());
            Assert.Equal(new byte[] { 0x41, 0xF0, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10 }, tile.GetColourBytesArray());
            // The short[] overload takes one value per row in the same nibble layout.
            tile.SetColourBytes(new short[] { 0xE4 });
            Assert.Equal("E410101010101010", tile.GetColourBytes());
        }

        [Fact]
        public void IndexerCountsFromTheLeftAndSetResetIsSetFromTheLowBit()
        {
            var tile = new Tileset.Tile();
            // The indexer counts x from the left, so x 0 is bit 7 (0x80). IsSet counts from the
            // low bit, so IsSet(7, 2) reads that same bit.
            tile[0, 2] = true;
            Assert.Equal(0x80, tile.Data[2]);
            Assert.True(tile.IsSet(7, 2));
            // Set(0, 2) sets bit 0, which makes row 2 0x81. The indexer sees bit 0 as x 7.
            tile.Set(0, 2);
            Assert.Equal(0x81, tile.Data[2]);
            Assert.True(tile[7, 2]);
            // Reset(7, 2) clears bit 7 and tile[7, 2] = false clears bit 0, so the row goes back
            // to 0.
            tile.Reset(7, 2);
            tile[7, 2] = false;
            Assert.True(tile.IsBlank);
            // Outside the 8x8 nothing is set
            tile.Set(8, 0);
            tile.Set(0, 8);
            Assert.False(tile.IsSet(0, 8));
            Assert.True(tile.IsBlank);
        }

        [Fact]
        public void ContainsFindsAnEqualTileBelowMaxAndFindEmptyTileSkipsSlotZero()
        {
            var set = new Tileset();
            // On an empty tileset the search starts at slot 1, so slot 0 is never offered.
            Assert.Equal(1, set.FindEmptyTile());
            var brick = new Tileset.Tile();
            brick.SetPatternBytes("FF818181818181FF");
            brick.SetColourBytes("F1F1");
            brick.CopyTo(set.Tiles[5]);

            var same = new Tileset.Tile();
            same.SetPatternBytes("FF818181818181FF");
            same.SetColourBytes("F1F1");
            Assert.Equal(5, set.Contains(same));
            // The second argument is an exclusive upper bound, so a match at slot 5 isn't found
            // when searching below 5.
            Assert.Equal(-1, set.Contains(same, 5));
            same.SetColourBytes("F2F1");
            // Contains compares colour bytes as well as the pattern, so a different first colour
            // row means no match.
            Assert.Equal(-1, set.Contains(same));

            // Slots 1 to 254 are filled. Slots 0 and 255 stay empty, yet FindEmptyTile must return
            // -1, so neither end slot counts.
            for (int i = 1; i < 255; i++)
                brick.CopyTo(set.Tiles[i]);
            Assert.Equal(-1, set.FindEmptyTile());
        }

        [Fact]
        public void FromBitmapSetsTheFirstColourClearsTheSecondAndSetsAThird()
        {
            using (var picture = new Bitmap(16, 8))
            {
                // The tile at x 8: row 0 black, white, red; row 1 white then dark blue
                picture.SetPixel(8, 0, Color.Black);
                picture.SetPixel(9, 0, Color.White);
                picture.SetPixel(10, 0, Colour(MediumRed).Colour);
                picture.SetPixel(11, 1, Color.White);
                picture.SetPixel(12, 1, Colour(DarkBlue).Colour);
                // The tile is read from the 8x8 block that starts at pixel (8, 0), so pixel 8 is
                // tile column 0. Pixels never set stay transparent.
                var tile = Tileset.Tile.FromBitmap(picture, 8, 0);
                // In row 0, Black is the first colour met, so its bit is set. White comes second
                // and its bit is cleared. The third colour, red, also sets its bit.
                Assert.Equal(new[] { true, false, true, false, false, false, false, false }, Enumerable.Range(0, 8).Select(x => tile[x, 0]));
                // In row 1, the leading transparent pixels don't claim a colour. White at x 3
                // becomes the set foreground, and DarkBlue at x 4 becomes the cleared background.
                Assert.Equal(new[] { false, false, false, true, false, false, false, false }, Enumerable.Range(0, 8).Select(x => tile[x, 1]));
                // Row 2 holds no colour at all, so both of its colours stay Transparent.
                Assert.Equal(new[] { Black, White, White, DarkBlue, Transparent, Transparent },
                    new[] { tile.ColourData[0].Foreground, tile.ColourData[0].Background, tile.ColourData[1].Foreground, tile.ColourData[1].Background, tile.ColourData[2].Foreground, tile.ColourData[2].Background });
            }
        }

        [Fact]
        public void DrawPaintsSetBitsInTheForegroundAndTheRestInTheBackground()
        {
            var tile = new Tileset.Tile { BackgroundColour = Color.Pink };
            tile[1, 0] = true;
            // "F4" colours row 0 with foreground 15, White, on background 4, DarkBlue. The other
            // rows keep their default.
            tile.SetColourBytes("F4");
            using (var picture = tile.Draw(2))
            {
                // Draw(2) makes each cell 2x2, so 8 cells times 2 gives 16 pixels.
                Assert.Equal(new Size(16, 16), picture.Size);
                // Pixel (2, 1) lies in cell (1, 0), whose bit is set, so it shows White. Pixel (0,
                // 1) lies in cell (0, 0), whose bit is clear, so it shows DarkBlue.
                Assert.Equal(Colour(White).Colour.ToArgb(), picture.GetPixel(2, 1).ToArgb());
                Assert.Equal(Colour(DarkBlue).Colour.ToArgb(), picture.GetPixel(0, 1).ToArgb());
                // Row 1 keeps its default transparent background
                Assert.Equal(Color.Pink.ToArgb(), picture.GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void SavedTilesetLoadsBackAndAShortListFillsSlotsFromZero()
        {
            var set = new Tileset { Name = "walls" };
            set.Tiles[0].SetPatternBytes("183C7EFF00FF55AA");
            set.Tiles[0].SetColourBytes("F1E2D3C4B5A69788");
            set.Tiles[0].Name = "brick";
            // The last slot gets the single byte 01, which checks that saving reaches slot 255.
            set.Tiles[255].SetPatternBytes("01");
            var loaded = new Tileset();
            Assert.True(loaded.LoadFromFile(XElement.Parse(Written(set.SaveToFile))));
            Assert.Equal("walls", loaded.Name);
            // Every tile's pattern, colour and name survive the round trip.
            Assert.Equal(new[] { "183C7EFF00FF55AA", "F1E2D3C4B5A69788", "brick", "0100000000000000" },
                new[] { loaded.Tiles[0].GetPatternBytes(), loaded.Tiles[0].GetColourBytes(), loaded.Tiles[0].Name, loaded.Tiles[255].GetPatternBytes() });

            // The reader takes all 256 tiles
            var read = new Tileset();
            using (var reader = XmlReader.Create(new StringReader(Written(set.SaveToFile))))
            {
                reader.ReadToFollowing("Tileset");
                Assert.True(read.LoadFromFile(reader));
            }
            Assert.Equal("0100000000000000", read.Tiles[255].GetPatternBytes());

            // Loading this list of one tile fills slot 0 again. Its name goes back to null because
            // the element has none.
            loaded.LoadFromFile(XElement.Parse("<Tileset name=\"short\"><Tile pattern=\"FF\" colour=\"F1\" /></Tileset>"));
            // Slot 255 still holds 01 from the earlier load, so tiles missing from the list are
            // left as they were.
            Assert.Equal(new[] { "FF00000000000000", null, "0100000000000000" },
                new[] { loaded.Tiles[0].GetPatternBytes(), loaded.Tiles[0].Name, loaded.Tiles[255].GetPatternBytes() });
        }

        [Fact]
        public void LayoutImportReadsAssemblerAndPackedHexAndRefusesWhatItCannotRead()
        {
            var layout = new ScreenLayout();
            // The test expects %101 to read as binary 5, 10h and &11 as hex 16 and 17, and 7 as
            // decimal. The text after ; is ignored and the .org line is skipped. "db 8" carries on
            // at x 4.
            Assert.True(layout.ImportFromText("db %101, 10h, &11, 7 ; comment\n.org 0\n db 8"));
            // Cells that were never written hold -1.
            Assert.Equal(new short[] { 5, 16, 17, 7, 8, -1 }, Enumerable.Range(0, 6).Select(x => layout.Data[x, 0]));

            // Without a directive the first value is kept
            layout = new ScreenLayout();
            Assert.True(layout.ImportFromText("1, 2, 3"));
            Assert.Equal(new short[] { 1, 2, 3, -1 }, Enumerable.Range(0, 4).Select(x => layout.Data[x, 0]));

            // Packed pairs per row; an odd last digit is dropped
            layout = new ScreenLayout();
            // The hex digits are read as pairs: 01, 02, FF, then 0A from the second line, which
            // continues row 0 at x 3. The lone trailing 1 is dropped.
            Assert.True(layout.ImportFromText("0102FF\r\n0A1"));
            Assert.Equal(new short[] { 1, 2, 255, 10, -1 }, Enumerable.Range(0, 5).Select(x => layout.Data[x, 0]));

            // Z is not a hex digit, so the import returns false.
            Assert.False(new ScreenLayout().ImportFromText("0Z"));
        }

        [Fact]
        public void SavedLayoutLoadsBackAndMissingPartsKeepTheirDefaults()
        {
            var layout = new ScreenLayout { Name = "level 1" };
            // Tileset is an array of three ints, and slot 1 is set to 2.
            layout.Tileset[1] = 2;
            layout.Data[0, 0] = 3;
            // Cell (31, 23) is the bottom-right cell, so the round trip covers the full 32x24
            // grid.
            layout.Data[31, 23] = 7;
            var loaded = new ScreenLayout();
            Assert.True(loaded.LoadFromFile(XElement.Parse(Written(layout.SaveToFile))));
            Assert.Equal("level 1", loaded.Name);
            Assert.Equal(layout.Tileset, loaded.Tileset);
            Assert.Equal(layout.Data.Cast<short>(), loaded.Data.Cast<short>());

            var partial = new ScreenLayout();
            // Only tileset1 and row 2 are given. Tileset slots 0 and 2 stay 0, and row 2 fills
            // from x 0.
            partial.LoadFromFile(XElement.Parse("<ScreenLayout name=\"x\" tileset1=\"1\"><ScreenLayoutLine y=\"2\" data=\"5,6\" /></ScreenLayout>"));
            Assert.Equal(new[] { 0, 1, 0 }, partial.Tileset);
            // The rest of row 2 keeps -1.
            Assert.Equal(new short[] { 5, 6, -1 }, new[] { partial.Data[0, 2], partial.Data[1, 2], partial.Data[2, 2] });
        }

        [Fact]
        public void ImageImportTakesTheNearestColourPerPixelOrTheBestPairPerEightPixels()
        {
            var colours = MSXData.ImportImage.colors;
            using (var picture = new Bitmap(8, 8))
            {
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        picture.SetPixel(x, y, x < 4 ? colours[4] : colours[15]);
                picture.SetPixel(0, 0, Color.FromArgb(60, 180, 70));
                picture.SetPixel(1, 0, Color.FromArgb(0, 0, 0));
                picture.SetPixel(2, 0, Color.FromArgb(70, 70, 60));

                var import = new MSXData.ImportImage();
                import.ImportBitmap(picture, MSXData.ImportImage.PhotoTypeEnum.None);
                // None mode maps each pixel to its nearest palette index on its own. Source is in
                // row-major order, so its first five entries are x 0 to 4 of row 0.
                Assert.Equal(new short[] { 2, 1, 0, 4, 15 }, import.Source.Take(5));
                // The whole of Source must equal GetColorIndex applied to every pixel in row-major
                // order.
                Assert.Equal(Enumerable.Range(0, 64).Select(i => MSXData.ImportImage.GetColorIndex(picture.GetPixel(i % 8, i / 8))), import.Source);
                using (var result = import.GetBitmap())
                    Assert.Equal(colours[2].ToArgb(), result.GetPixel(0, 0).ToArgb());

                // A row of two palette colours keeps them
                import.ImportBitmap(picture, MSXData.ImportImage.PhotoTypeEnum.Normal);
                // Entries 8 to 15 of Source are row 1. With only two colours in it, Normal mode
                // keeps both.
                Assert.Equal(new short[] { 4, 4, 4, 4, 15, 15, 15, 15 }, import.Source.Skip(8).Take(8));

                // Halfway between colours 2 and 3 dithers the two in a checkerboard
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        picture.SetPixel(x, y, Color.FromArgb(89, 196, 99));
                import.ImportBitmap(picture, MSXData.ImportImage.PhotoTypeEnum.Dither);
                // Row 0 and row 1 are each compared over x 0 to 3. Row 1 starts with the opposite
                // colour, which makes the checkerboard.
                Assert.Equal(new short[] { 3, 2, 3, 2, 2, 3, 2, 3 }, import.Source.Take(4).Concat(import.Source.Skip(8).Take(4)));
            }
        }

        [Fact]
        public void ImageImportRefusesSizesThatAreNoMultipleOfEightAndHasNoBitmapBefore()
        {
            // GetBitmap on an ImportImage that has imported nothing throws Exception with this
            // message.
            Assert.Equal("No image has been imported!", Assert.Throws<Exception>(() => new MSXData.ImportImage().GetBitmap()).Message);
            using (var odd = new Bitmap(12, 8))
                Assert.Throws<Exception>(() => new MSXData.ImportImage().ImportBitmap(odd, MSXData.ImportImage.PhotoTypeEnum.None));
            using (var odd = new Bitmap(8, 4))
                Assert.Throws<Exception>(() => new MSXData.ImportImage().ImportBitmap(odd, MSXData.ImportImage.PhotoTypeEnum.Normal));
        }

        /// <summary>
        /// Plays in a child process with the sound stand-in as its ~/.asoundrc: ALSA reads that
        /// file once a process, and Mono's player finishes the file only when its process ends.
        /// </summary>
        [Fact]
        public void PlayToneWritesAToneOfTheAskedFrequencyAndLength()
        {
            // A random folder name keeps each run's .asoundrc and WAV file separate.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // Goes four folders up from the test assembly to reach the folder that holds stubs.
            var root = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataLibraryTests).Assembly.CodeBase).LocalPath), "..", "..", "..", "..");
            var wav = Path.Combine(folder, "tone.wav");
            // The configuration's output path is rewritten to point at this run's tone.wav.
            File.WriteAllText(Path.Combine(folder, ".asoundrc"), File.ReadAllText(Path.Combine(root, "stubs", "asoundrc")).Replace("/tmp/msxspriteeditor.wav", wav));
            File.WriteAllText(Path.Combine(folder, "play.csx"), "MSXData.Beep.PlayTone(1000, 440, 500);");
            // The csharp script runner loads the MSXData assembly through -r and runs play.csx.
            var start = new ProcessStartInfo("csharp", "-r:" + new Uri(typeof(Beep).Assembly.CodeBase).LocalPath + " play.csx")
            {
                UseShellExecute = false,
                WorkingDirectory = folder
            };
            // Setting HOME to the folder makes the child process read this folder's .asoundrc.
            start.EnvironmentVariables["HOME"] = folder;
            using (var process = Process.Start(start))
                Assert.True(process.WaitForExit(60000));

            var bytes = File.ReadAllBytes(wav);
            Directory.Delete(folder, true);
            // In the standard 44-byte WAV header, offset 22 holds the channel count and offset 24
            // holds the sample rate.
            Assert.Equal(new[] { 2, 44100 }, new[] { BitConverter.ToInt16(bytes, 22), BitConverter.ToInt32(bytes, 24) });
            // The data chunk's ID sits at offset 36, and the samples start at offset 44.
            Assert.Equal("data", Encoding.ASCII.GetString(bytes, 36, 4));
            // Left channel of each 16-bit stereo frame; the player may leave off its last part-period
            var left = Enumerable.Range(0, (bytes.Length - 44) / 4).Select(i => BitConverter.ToInt16(bytes, 44 + i * 4)).ToArray();
            // 500 ms at 44100 Hz is 22050 frames. The lower bound, 95% of that, is 20947.
            Assert.InRange(left.Length, 22050 * 95 / 100, 22050);
            // The wave must reach the full 16-bit peak.
            Assert.Equal(short.MaxValue, left.Max());
            int crossings = Enumerable.Range(0, left.Length - 1).Count(i => (left[i] >= 0) != (left[i + 1] >= 0));
            // Each period has two sign changes, and the length in seconds is frames / 44100. For
            // example, 440 crossings in 22050 frames gives 220 * 44100 / 22050 = 440 Hz.
            Assert.InRange(crossings / 2.0 * 44100 / left.Length, 435, 445);
        }

        [Fact]
        public void EnumHelperListsValuesNamesAndDisplayNames()
        {
            // GetValues returns every member in declaration order, whatever value it is passed.
            Assert.Equal(new[] { Options.CompressionTypes.Pletter, Options.CompressionTypes.RLE, Options.CompressionTypes.Dan1, Options.CompressionTypes.Dan3 },
                EnumHelper<Options.CompressionTypes>.GetValues(Options.CompressionTypes.RLE));
            Assert.Equal(new[] { "Pletter", "RLE", "Dan1", "Dan3" }, EnumHelper<Options.CompressionTypes>.GetNames(Options.CompressionTypes.RLE));
            // GetDisplayValues returns each member's Display name in the same order as GetNames.
            Assert.Equal(new[] { "PL", "RL", "D1", "D3" }, EnumHelper<Options.CompressionTypes>.GetDisplayValues(Options.CompressionTypes.RLE));
            // Without a Display attribute the member's name shows
            Assert.Equal("Transparent", EnumHelper<MSXColour.ColourName>.GetDisplayValue(Transparent));
            // Parse ignores case, and a name that isn't a member throws ArgumentException.
            Assert.Equal(Options.CompressionTypes.Dan1, EnumHelper<Options.CompressionTypes>.Parse("dan1"));
            Assert.Throws<ArgumentException>(() => EnumHelper<Options.CompressionTypes>.Parse("Zip"));
        }

        [Fact]
        public void BitHelpersCountFromTheLowBit()
        {
            // Bit indexes count from the low bit, so bit 7 is 0x80.
            Assert.True(Tools.GetBit(0x80, 7));
            Assert.False(Tools.GetBit(0x80, 0));
            Assert.Equal(0x81, Tools.SetBit(0x80, 0));
            Assert.Equal(0x01, Tools.ResetBit(0x81, 7));
            // The extension methods use the same numbering: 0x10 is bit 4.
            Assert.Equal(0x11, 0x10.SetBitTo1(0));
            Assert.Equal(0x01, 0x11.SetBitTo0(4));
            Assert.True(0x10.IsBitSetTo1(4));
            Assert.True(0x10.IsBitSetTo0(3));
        }

        [Fact]
        public void ParseSourceCodeSplitsCodeFromCommentOnEveryLine()
        {
            // The four lines are a code line with two comments, a comment-only line, an empty line
            // and a label.
            var lines = Tools.ParsedCode.ParseSourceCode("\tdb\t1,2 ; first ; dropped\n; only a comment\n\nlabel:");
            // Leading whitespace is trimmed and the inner tab becomes a space. Lines with no code
            // give null.
            Assert.Equal(new[] { "db 1,2", null, null, "label:" }, lines.Select(l => l.Code));
            // Only the text between the first and second ; is kept, trimmed. Lines with no comment
            // give null.
            Assert.Equal(new[] { "first", "only a comment", null, null }, lines.Select(l => l.Comment));
        }

        [Fact]
        public void PushAndPopUseTheEndOfTheListAsTheTop()
        {
            var stack = new List<int>();
            stack.Push(1);
            stack.Push(2);
            // Pop removes and returns the last element.
            Assert.Equal(2, stack.Pop());
            Assert.Equal(new[] { 1 }, stack);
            stack.Pop();
            // Popping an empty list throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => stack.Pop());
        }
    }
}
