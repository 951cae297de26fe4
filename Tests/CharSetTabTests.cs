/*
 * Drives the editor's character-set tab through its event handlers on a form from Editor.Open,
 * then reads the outcome from the form's fields, chiefly _designTiles. The design grid is 16 by 16
 * pixels made of four 8-by-8 tiles, numbered 0 and 1 across the top and 2 and 3 below. At turns a
 * grid cell into mouse coordinates; Pixel and SetPixel turn a grid pixel into a tile and a bit. A
 * handler that opens a modal dialog blocks until it closes, so each answer from
 * Editor.WhenDialogShows is armed in a using block around the call and disposed after it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MSXControls;
using MSXData;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class CharSetTabTests
    {
        /// <summary>
        /// The middle of design cell (x, y), or pixel xPixel of its row. The form scales with the
        /// screen's DPI, so the cell size is read from characterEdit.
        /// </summary>
        static MouseEventArgs At(EditSprite form, MouseButtons button, int x, int y, int? xPixel = null)
        {
            // The grid is 16 cells wide, so a characterEdit 320 pixels wide gives 20-pixel cells
            // and cell (9, 3) is pressed at (190, 70).
            int cell = form.Get<PictureBox>("characterEdit").Width / 16;
            return new MouseEventArgs(button, 1, xPixel ?? x * cell + cell / 2, y * cell + cell / 2, 0);
        }

        static bool Pixel(EditSprite form, int x, int y)
        {
            // Tiles run left to right, two per row: pixel (10, 12) is tile 1 + 1 * 2 = 3, at
            // column 2, row 4 of that tile.
            return form.Get<Tileset.Tile[]>("_designTiles")[x / 8 + (y / 8) * 2][x % 8, y % 8];
        }

        static void SetPixel(EditSprite form, int x, int y)
        {
            // Writes straight into the tile data, with no handler, so a test can set up a design
            // without drawing it.
            form.Get<Tileset.Tile[]>("_designTiles")[x / 8 + (y / 8) * 2][x % 8, y % 8] = true;
        }

        /// <summary>
        /// Answers the next modal form, of type T, with answer; disposing the timer stops the wait.
        /// </summary>
        static Timer Answer<T>(Action<T> answer) where T : Form
        {
            // The cast throws if a dialog of another type appears first.
            return Editor.WhenDialogShows(form => answer((T)form));
        }

        static Timer AnswerMessageBox(string button)
        {
            // Button texts may mark an access key with an ampersand, so it is removed before
            // comparing with a plain label such as Yes; First throws if no button matches.
            return Editor.WhenDialogShows(box => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
        }

        [Fact]
        public void DrawingSetsAndClearsPixelsAlongTheStroke()
        {
            using (var form = Editor.Open())
            {
                // A left press at cell (9, 3) sets that pixel, and moving with the button held to
                // (10, 12) sets that one too.
                form.Raise("CharacterEdit_MouseDown", "characterEdit", At(form, MouseButtons.Left, 9, 3));
                form.Raise("CharacterEdit_MouseMove", "characterEdit", At(form, MouseButtons.Left, 10, 12));
                form.Raise("CharacterEdit_MouseUp", "characterEdit", At(form, MouseButtons.Left, 10, 12));
                Assert.True(Pixel(form, 9, 3));
                Assert.True(Pixel(form, 10, 12));
                // Cell (9, 3) is column 1, row 3 of tile 1, and bit 0x80 is column 0, so 0x40
                // shows that row holds this pixel and no other.
                Assert.Equal(0x40, form.Get<Tileset.Tile[]>("_designTiles")[1].Data[3]);

                // After the button is up, moving draws nothing.
                form.Raise("CharacterEdit_MouseMove", "characterEdit", At(form, MouseButtons.Left, 2, 2));
                Assert.False(Pixel(form, 2, 2));

                // The right button clears instead of setting, and only under the pointer: (10, 12)
                // survives.
                form.Raise("CharacterEdit_MouseDown", "characterEdit", At(form, MouseButtons.Right, 9, 3));
                form.Raise("CharacterEdit_MouseUp", "characterEdit", At(form, MouseButtons.Right, 9, 3));
                Assert.False(Pixel(form, 9, 3));
                Assert.True(Pixel(form, 10, 12));
            }
        }

        [Fact]
        public void DragOutsideTheGridIsIgnored()
        {
            using (var form = Editor.Open())
            {
                // The press at cell (0, 0) sets bit 0x80 of row 0 in tile 0.
                form.Raise("CharacterEdit_MouseDown", "characterEdit", At(form, MouseButtons.Left, 0, 0));
                // A drag goes on past the right and the left edge of the grid.
                form.Raise("CharacterEdit_MouseMove", "characterEdit", At(form, MouseButtons.Left, 16, 1));
                form.Raise("CharacterEdit_MouseMove", "characterEdit", At(form, MouseButtons.Left, 0, 1, -5));
                form.Raise("CharacterEdit_MouseUp", "characterEdit", At(form, MouseButtons.Left, 0, 0));
                // The moves to cell 16, one past the right edge, and to pixel x -5 must write
                // nothing, not even a wrapped or clamped pixel in row 1, so tile 0 keeps only its
                // first bit and the other tiles stay blank.
                Assert.Equal(new byte[] { 0x80, 0, 0, 0, 0, 0, 0, 0 }, form.Get<Tileset.Tile[]>("_designTiles")[0].Data);
                Assert.All(form.Get<Tileset.Tile[]>("_designTiles").Skip(1), t => Assert.True(t.IsBlank));
            }
        }

        [Fact]
        public void RowSwatchesPickTheRowsForegroundOrBackground()
        {
            using (var form = Editor.Open())
            {
                var tiles = form.Get<Tileset.Tile[]>("_designTiles");
                using (Answer<SelectColour>(d =>
                {
                    // The dialog's palette is set directly and Select is clicked, as a user
                    // picking a colour would.
                    d.Get<Palette>("pMSX").SelectedColour = MSXColour.ColourName.DarkRed;
                    d.Call("bSelect_Click", null, EventArgs.Empty);
                }))
                    // Left box, left half, design row 9: tile 2 row 1's foreground.
                    form.Raise("PbRowColoursLeft_MouseClick", "pbRowColoursLeft", At(form, MouseButtons.Left, 9, 9, 10));
                // Design row 9 is row 1 of the lower tiles, and x pixel 10 is the left half of the
                // left box, so tile 2 row 1's foreground is set.
                Assert.Equal(MSXColour.ColourName.DarkRed, tiles[2].ColourData[1].Foreground);

                using (Answer<SelectColour>(d =>
                {
                    d.Get<Palette>("pMSX").SelectedColour = MSXColour.ColourName.Cyan;
                    d.Call("bSelect_Click", null, EventArgs.Empty);
                }))
                    // Right box, right half, design row 4: tile 1 row 4's background.
                    form.Raise("PbRowColoursRight_MouseClick", "pbRowColoursRight", At(form, MouseButtons.Left, 0, 4, 60));
                // Row 4 lies in the top tiles and pixel 60 is in the right half of the right box,
                // so tile 1 row 4's background changes.
                Assert.Equal(MSXColour.ColourName.Cyan, tiles[1].ColourData[4].Background);

                // Cancel changes nothing.
                using (Answer<SelectColour>(d => d.Call("bCancel_Click", null, EventArgs.Empty)))
                    form.Raise("PbRowColoursRight_MouseClick", "pbRowColoursRight", At(form, MouseButtons.Left, 0, 4, 60));
                Assert.Equal(MSXColour.ColourName.Cyan, tiles[1].ColourData[4].Background);
                // The foreground is still Black, the value a fresh design starts with.
                Assert.Equal(MSXColour.ColourName.Black, tiles[1].ColourData[4].Foreground);
            }
        }

        [Fact]
        public void FlipsMirrorTheWholeDesign()
        {
            using (var form = Editor.Open())
            {
                SetPixel(form, 1, 2);
                SetPixel(form, 12, 5);
                SetPixel(form, 6, 14);
                // The horizontal flip maps x to 15 - x across the whole design, moving pixels
                // between tiles: (1, 2) goes to (14, 2), (12, 5) to (3, 5) and (6, 14) to (9, 14).
                form.Raise("TileFlipHorizontal_Click", "tileFlipHorizontal");
                // Indexes run row by row, so set pixels come out ordered by y and then x, the
                // order of the expected array.
                var set = Enumerable.Range(0, 256).Where(i => Pixel(form, i % 16, i / 16)).Select(i => (i % 16, i / 16));
                Assert.Equal(new[] { (14, 2), (3, 5), (9, 14) }, set.ToArray());

                // The vertical flip maps y to 15 - y: (14, 2) becomes (14, 13), (3, 5) becomes (3,
                // 10) and (9, 14) becomes (9, 1), listed here sorted by row.
                form.Raise("TileFlipVertical_Click", "tileFlipVertical");
                set = Enumerable.Range(0, 256).Where(i => Pixel(form, i % 16, i / 16)).Select(i => (i % 16, i / 16));
                Assert.Equal(new[] { (9, 1), (3, 10), (14, 13) }, set.ToArray());
            }
        }

        [Fact]
        public void SwapsExchangeTheCurrentTileWithItsNeighbour()
        {
            using (var form = Editor.Open())
            {
                var tiles = form.Get<Tileset.Tile[]>("_designTiles");
                // ToArray copies the references now while tiles stays the form's own array, so the
                // later asserts show the swaps rearranging that array in place.
                Tileset.Tile[] before = tiles.ToArray();
                // rbTile2 makes design tile 1, the top-right one, current.
                form.Get<RadioButton>("rbTile2").Checked = true;

                form.Raise("MoveTilePatternLeft_Click", "MoveTilePatternLeft");
                // Left swaps tile 1 with tile 0.
                Assert.Equal(new[] { before[1], before[0], before[2], before[3] }, tiles);

                // No neighbour above or to the right of the top-right tile.
                form.Raise("MoveTilePatternUp_Click", "MoveTilePatternUp");
                form.Raise("MoveTilePatternRight_Click", "MoveTilePatternRight");
                Assert.Equal(new[] { before[1], before[0], before[2], before[3] }, tiles);

                // The current tile is still the top-right one.
                form.Raise("MoveTilePatternDown_Click", "MoveTilePatternDown");
                // Down swaps slot 1, which now holds the old tile 0, with slot 3: the selection
                // stayed with the position, not with the tile that moved.
                Assert.Equal(new[] { before[1], before[3], before[2], before[0] }, tiles);
            }
        }

        [Fact]
        public void SendWritesTheMappedSlotsAndGetReadsThemBack()
        {
            using (var form = Editor.Open())
            {
                var tiles = form.Get<Tileset.Tile[]>("_designTiles");
                var set = form.Get<List<Tileset>>("Tilesets")[0];
                // Picking 7 and 200 in the set maps design tiles 0 and 1 to them.
                foreach (int item in new[] { 7, 200 })
                    form.Call("CurrentCharset_ItemSelectionChanged", null, new ListViewItemSelectionChangedEventArgs(null, item, true));
                SetPixel(form, 0, 0);
                SetPixel(form, 8, 1);
                // A colour row set by hand checks that colours travel with the pattern.
                tiles[1].ColourData[1].Background = MSXColour.ColourName.Gray;

                // Send copies design tile 0 into slot 7 and tile 1 into slot 200, pattern and
                // colours; slot 0 stays blank.
                form.Raise("BSendToTable_Click", "bSendToTable");
                Assert.Equal(0x80, set.Tiles[7].Data[0]);
                Assert.Equal(0x80, set.Tiles[200].Data[1]);
                Assert.Equal(MSXColour.ColourName.Gray, set.Tiles[200].ColourData[1].Background);
                Assert.True(set.Tiles[0].IsBlank);

                // Shifting down moves pixel (0, 0) to (0, 1), so the design no longer matches the
                // set; reading the slots back restores row 0 and clears row 1.
                form.Raise("TileShiftDown_Click", "tileShiftDown");
                form.Raise("BGetFromTable_Click", "bGetFromTable");
                Assert.True(Pixel(form, 0, 0) && Pixel(form, 8, 1) && !Pixel(form, 0, 1));
            }
        }

        [Theory]
        [InlineData(PasteOptions.Both, 0x3C, MSXColour.ColourName.LightRed)]
        [InlineData(PasteOptions.PatternDataOnly, 0x3C, MSXColour.ColourName.Black)]
        [InlineData(PasteOptions.ColourDataOnly, 0x01, MSXColour.ColourName.LightRed)]
        public void PasteTakesWhatThePromptChooses(PasteOptions choice, byte pattern, MSXColour.ColourName foreground)
        {
            using (var form = Editor.Open())
            {
                var tiles = form.Get<Tileset.Tile[]>("_designTiles");
                // Only tile 1 gets LightRed; tile 2 has pattern 0x01 and keeps the default Black,
                // so each paste choice leaves a different pair.
                tiles[1].Data[4] = 0x3C;
                tiles[1].ColourData[4].Foreground = MSXColour.ColourName.LightRed;
                tiles[2].Data[4] = 0x01;
                // The copy and paste handlers are shared by the boxes, and the control named here
                // picks the tile: pbCopy2 copies design tile 1.
                form.Raise("PbCopy1_Click", "pbCopy2");

                using (Answer<PastePrompt>(p =>
                {
                    // Checks the prompt's radio button for the theory's choice before pressing
                    // Paste.
                    p.Get<RadioButton>(choice == PasteOptions.Both ? "rbBoth" : choice == PasteOptions.PatternDataOnly ? "rbPatternData" : "rbColourData").Checked = true;
                    p.Call("bPaste_Click", null, EventArgs.Empty);
                }))
                    form.Raise("PbPaste1_Click", "pbPaste3");
                // pbPaste3 pastes into tile 2: Both gives 0x3C with LightRed, PatternDataOnly 0x3C
                // with the old Black, ColourDataOnly the old 0x01 with LightRed.
                Assert.Equal(pattern, tiles[2].Data[4]);
                Assert.Equal(foreground, tiles[2].ColourData[4].Foreground);
                // The copied tile itself is untouched.
                Assert.Equal(0x3C, tiles[1].Data[4]);
            }
        }

        [Theory]
        [InlineData(Options.OutputLanguages.Assembler, Options.OutputOptionTypes.Hex, 4)]
        [InlineData(Options.OutputLanguages.Assembler, Options.OutputOptionTypes.HexBlock, 8)]
        [InlineData(Options.OutputLanguages.C, Options.OutputOptionTypes.Decimal, 16)]
        [InlineData(Options.OutputLanguages.CVBasic, Options.OutputOptionTypes.Hex, 8)]
        public void ExportedSetImportsBackPatternsThenColours(Options.OutputLanguages language, Options.OutputOptionTypes type, int perLine)
        {
            using (var form = Editor.Open())
            {
                // OutputDefaults applies the type's defaults for the language; the language and
                // values per line are then set too, so each row checks a different line length.
                form.CurrentOptions.OutputDefaults(type, language);
                form.CurrentOptions.OutputLanguage = language;
                form.CurrentOptions.OutputValuesPerLine = perLine;
                var set = form.Tilesets[0];
                // Changes in slot 0, slot 1 and the last slot, 255, plus a colour row and a name,
                // check that the whole range survives the round trip.
                set.Tiles[0].Data[0] = 0xFF;
                set.Tiles[1].Name = "wall";
                set.Tiles[1].Data[7] = 0x81;
                set.Tiles[255].Data[3] = 0x05;
                set.Tiles[255].ColourData[7] = new Tileset.ColourRow(0xA4);
                // Each tile as its pattern bytes followed by its colour bytes, in text, to compare
                // after the import.
                string[] expected = set.Tiles.Select(t => t.GetPatternBytes() + t.GetColourBytes()).ToArray();

                form.Raise("charSetExportToClipboard_Click", "charSetExportToClipboard");
                string text = Clipboard.GetText();
                // The text names the set, writes slot 1's name after its three-digit number, and
                // puts the pattern table before the colour table.
                Assert.Contains("TILESET_1_PAT", text);
                Assert.Contains("001 wall", text);
                Assert.True(text.IndexOf("_PAT") < text.IndexOf("_COL"));

                // Clearing first means only the import can restore the data; the dialog the import
                // shows is simply closed.
                set.Clear();
                using (Editor.WhenDialogShows(d => d.Close()))
                    form.Raise("CharSetImportFromClipboard_Click", "charSetImportFromClipboard");
                Assert.Equal(expected, set.Tiles.Select(t => t.GetPatternBytes() + t.GetColourBytes()).ToArray());
            }
        }

        [Fact]
        public void ImportReadsHandWrittenDataInAnyNotation()
        {
            using (var form = Editor.Open())
            {
                // A label line, a tab or spaces before db, a dot before db, a comment after the
                // semicolon, and numbers in decimal, 0x, $, % and trailing-h forms.
                Clipboard.SetText("tiles:\n\tdb 255, 0x0F,$10 ; first\n  .db %00000011,4,05h\n");
                form.Raise("CharSetImportFromClipboard_Click", "charSetImportFromClipboard");
                // 255, 0x0F, $10, %00000011, 4 and 05h read as FF 0F 10 03 04 05; the six bytes
                // fill rows 0 to 5 of tile 0 and rows 6 and 7 stay 00.
                Assert.Equal("FF0F100304050000", form.Tilesets[0].Tiles[0].GetPatternBytes());
                // Only six bytes came, so tile 1 is untouched.
                Assert.True(form.Tilesets[0].Tiles[1].IsBlank);
            }
        }

        [Fact]
        public void NextAndPrevMoveBetweenSetsAndNextOnTheLastStartsOne()
        {
            using (var form = Editor.Open())
            {
                form.Raise("BPrevCharset_Click", "bPrevCharset");
                // On the first set, Prev stays at index 0.
                Assert.Equal(0, form.Get<int>("CurrentTileset"));

                form.Raise("BNextCharset_Click", "bNextCharset");
                // Next on the last set appends a new one, named tileset_2, and moves to it.
                Assert.Equal(2, form.Tilesets.Count);
                Assert.Equal(1, form.Get<int>("CurrentTileset"));
                Assert.Equal("tileset_2", form.Get<TextBox>("tbCharsetName").Text);

                form.Get<TextBox>("tbCharsetName").Text = "walls";
                // Typing a name renames the current set, and tbCurrentCharacterSet follows.
                Assert.Equal("walls", form.Tilesets[1].Name);
                Assert.Equal("walls", form.Get<TextBox>("tbCurrentCharacterSet").Text);

                // The Screen Layouts tab's buttons share the handlers.
                form.Raise("BPrevCharset_Click", "bPrevCharacterSet");
                Assert.Equal(0, form.Get<int>("CurrentTileset"));
                Assert.Equal("tileset_1", form.Get<TextBox>("tbCharsetName").Text);
                form.Raise("BNextCharset_Click", "bNextCharacterSet");
                // Next from the first set, which is no longer the last, moves without adding a
                // set.
                Assert.Equal(1, form.Get<int>("CurrentTileset"));
                Assert.Equal(2, form.Tilesets.Count);
                // Both list views show all 256 slots of the set.
                Assert.Equal(256, form.Get<ListView>("currentCharset").Items.Count);
                Assert.Equal(256, form.Get<ListView>("lvCurrentCharacterSet").Items.Count);
            }
        }

        [Fact]
        public void TileTitleNamesTheSlotOfTheChosenTile()
        {
            using (var form = Editor.Open())
            {
                var set = form.Tilesets[0];
                // Selecting slot 42 maps design tile 0 to it; the other design tiles keep the slot
                // equal to their own index, so the third one (index 2) stays on slot 2.
                form.Call("CurrentCharset_ItemSelectionChanged", null, new ListViewItemSelectionChangedEventArgs(null, 42, true));
                form.Get<RadioButton>("rbTile3").Checked = true;
                form.Get<TextBox>("tbTileTitle").Text = "door";
                Assert.Equal("door", set.Tiles[2].Name);

                // Back on design tile 0, whose slot 42 has no name: the box empties and Name stays
                // null rather than an empty string.
                form.Get<RadioButton>("rbTile1").Checked = true;
                Assert.Equal(0, form.Get<int>("_selectedCurrentPattern"));
                Assert.Equal("", form.Get<TextBox>("tbTileTitle").Text);
                Assert.Null(set.Tiles[42].Name);
                form.Get<RadioButton>("rbTile3").Checked = true;
                // Returning to the third tile brings its slot's name back.
                Assert.Equal("door", form.Get<TextBox>("tbTileTitle").Text);
            }
        }

        [Theory]
        [InlineData("No", false)]
        [InlineData("Yes", true)]
        public void ClearEmptiesTheSetOnlyWhenConfirmed(string answer, bool cleared)
        {
            using (var form = Editor.Open())
            {
                // One non-blank tile shows whether the set was cleared.
                form.Tilesets[0].Tiles[9].Data[0] = 1;
                using (AnswerMessageBox(answer))
                    form.Raise("bClearCharSet_Click", "bClearCharSet");
                // Only Yes clears; No leaves the set as it was.
                Assert.Equal(cleared, form.Tilesets[0].Tiles[9].IsBlank);
            }
        }
    }
}
