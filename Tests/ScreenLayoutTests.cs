/*
 * Drives the screen-layout tab of EditSprite, its full-screen tile editor, the image import dialog
 * and the ICVGM .dat reader, then checks the data each step leaves behind. Most tests start from
 * OpenWithLayout, which gives a form with two tilesets and one selected layout. They then press
 * buttons, move the mouse over the layout picture, which is 32 cells wide, or answer modal dialogs
 * through Editor.WhenDialogShows. After that they assert on the layout's Data grid, its Tileset
 * indices and the bound controls. File tests put their inputs and outputs in the temp folder under
 * a GUID name and delete them afterwards, and WriteDatFile builds the one .dat sample that both
 * ICVGM tests read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MSXControls;
using MSXData;
using MSXData.FileFormat;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so the constructor runs before each one, and
    /// every test opens its own form, so no editor state carries over between tests.
    /// </summary>
    public class ScreenLayoutTests
    {
        /// <summary>
        /// Mono's file dialog falls back to the Desktop folder when the folder it remembers is
        /// gone, and stops on a message box if there is no Desktop either.
        /// </summary>
        public ScreenLayoutTests()
        {
            // CreateDirectory does nothing when the folder already exists, so running it before
            // every test is harmless after the first run.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        /// <summary>
        /// Types a file name into the open or save dialog and presses its OK button.
        /// </summary>
        static void ChooseFile(Form dialog, string filename, string button)
        {
            // Takes the first combo box that accepts typed text and sets its Text, so any path can
            // be entered. The button is then found by its caption, so the caller must pass the
            // caption the dialog really shows, "Open" or "Save".
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = filename;
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Turns a grid cell into picture coordinates. A cell is Width / 32 pixels, and the point
        /// lands one pixel inside the cell's top-left corner, so on a picture 512 pixels wide cell
        /// (3, 2) becomes (49, 33).
        /// </summary>
        static MouseEventArgs Mouse(MouseButtons button, EditSprite form, int x, int y)
        {
            int cellDim = form.Get<PictureBox>("pbScreenLayout").Width / 32;
            return new MouseEventArgs(button, 1, x * cellDim + 1, y * cellDim + 1, 0);
        }

        /// <summary>
        /// Opens the editor with one new layout selected and a second tileset.
        /// </summary>
        static EditSprite OpenWithLayout()
        {
            var form = Editor.Open();
            form.Get<TabControl>("tcTabs").SelectedTab = form.Get<TabPage>("tpScreenLayouts");
            // The extra tileset gives the block combo boxes a second entry, so index 1 is a valid
            // choice for the tests below.
            form.Tilesets.Add(new Tileset { Name = "second" });
            // Adding a layout also selects it, which the first test relies on when it asserts
            // SelectedIndex 0.
            form.Raise("bAddScreenLayout_Click", "bAddScreenLayout");
            return form;
        }

        [Fact]
        public void LayoutIsAddedNamedPointedAtATilesetAndDeleted()
        {
            using (var form = OpenWithLayout())
            {
                var list = form.Get<ListBox>("lbScreenLayouts");
                // Exactly one layout exists and it is selected, so the delete button starts
                // enabled.
                Assert.Single(form.ScreenLayouts);
                Assert.Equal(0, list.SelectedIndex);
                Assert.True(form.Get<Button>("bDelScreenLayout").Enabled);

                // The name box writes through at once: both the model and the list entry change
                // without any confirm step.
                form.Get<TextBox>("tbScreenLayoutName").Text = "level one";
                Assert.Equal("level one", form.ScreenLayouts[0].Name);
                Assert.Equal("level one", list.Items[0]);

                // Tileset holds one tileset index per block. Picking the second tileset for block
                // 1 turns the default {0, 0, 0} into {0, 1, 0}.
                form.Get<ComboBox>("cbTilesetBlock1").SelectedIndex = 1;
                Assert.Equal(new[] { 0, 1, 0 }, form.ScreenLayouts[0].Tileset);

                // A second layout is selected when added; going back shows the first one's choices.
                form.Raise("bAddScreenLayout_Click", "bAddScreenLayout");
                Assert.Equal(1, list.SelectedIndex);
                // A new layout starts with tileset 0 on every block, so the combo shows 0 until
                // the first layout is selected again and its own choice of 1 comes back.
                Assert.Equal(0, form.Get<ComboBox>("cbTilesetBlock1").SelectedIndex);
                list.SelectedIndex = 0;
                Assert.Equal("level one", form.Get<TextBox>("tbScreenLayoutName").Text);
                Assert.Equal(1, form.Get<ComboBox>("cbTilesetBlock1").SelectedIndex);

                // No keeps the layout, Yes deletes it.
                using (Editor.WhenDialogShows(d => d.DialogResult = DialogResult.No))
                    form.Raise("bDelScreenLayout_Click", "bDelScreenLayout");
                Assert.Equal(2, form.ScreenLayouts.Count);
                using (Editor.WhenDialogShows(d => d.DialogResult = DialogResult.Yes))
                    form.Raise("bDelScreenLayout_Click", "bDelScreenLayout");
                // The selected first layout is removed, and the survivor keeps its default name
                // screen_2 in both the model and the list.
                Assert.Equal(new[] { "screen_2" }, form.ScreenLayouts.Select(l => l.Name));
                Assert.Equal(new object[] { "screen_2" }, list.Items.Cast<object>());

                // Deleting the last one leaves no name to edit and nothing to delete.
                using (Editor.WhenDialogShows(d => d.DialogResult = DialogResult.Yes))
                    form.Raise("bDelScreenLayout_Click", "bDelScreenLayout");
                Assert.Empty(form.ScreenLayouts);
                // With no layouts left, the name box is emptied rather than left showing the
                // deleted name.
                Assert.Equal("", form.Get<TextBox>("tbScreenLayoutName").Text);
                Assert.False(form.Get<Button>("bDelScreenLayout").Enabled);
            }
        }

        [Fact]
        public void TileIsPlacedDraggedAndCleared()
        {
            using (var form = OpenWithLayout())
            {
                var data = form.ScreenLayouts[0].Data;
                // Nothing is placed until a tile is chosen.
                form.Raise("pbScreenLayout_MouseDown", "pbScreenLayout", Mouse(MouseButtons.Left, form, 3, 2));
                // -1 marks an empty cell in Data, which is indexed [x, y].
                Assert.Equal(-1, data[3, 2]);

                // Selecting item 5 of the character-set list makes tile 5 the brush for later
                // clicks.
                form.Get<ListView>("lvCurrentCharacterSet").Items[5].Selected = true;
                form.Raise("pbScreenLayout_MouseDown", "pbScreenLayout", Mouse(MouseButtons.Left, form, 3, 2));
                // A move with the left button held paints too, here at (4, 23), the last row of
                // the grid.
                form.Raise("pbScreenLayout_MouseMove", "pbScreenLayout", Mouse(MouseButtons.Left, form, 4, 23));
                Assert.Equal(5, data[3, 2]);
                Assert.Equal(5, data[4, 23]);
                // The tile label and _screenCell follow the last cell under the mouse, not the
                // cell that was pressed.
                Assert.Equal("5", form.Get<Label>("lCurrentScreenTile").Text);
                Assert.Equal(new Point(4, 23), form.Get<Point>("_screenCell"));

                // A right press clears the cell back to -1.
                form.Raise("pbScreenLayout_MouseDown", "pbScreenLayout", Mouse(MouseButtons.Right, form, 3, 2));
                // Row 24 lies below the 24-row grid, so the hover cell resets to (-1, -1) and the
                // tile label goes blank.
                form.Raise("pbScreenLayout_MouseMove", "pbScreenLayout", Mouse(MouseButtons.None, form, 3, 24));
                Assert.Equal(-1, data[3, 2]);
                Assert.Equal("", form.Get<Label>("lCurrentScreenTile").Text);
                Assert.Equal(new Point(-1, -1), form.Get<Point>("_screenCell"));
            }
        }

        [Fact]
        public void MovingShiftsEveryCellAndEmptiesTheFreedEdge()
        {
            using (var form = OpenWithLayout())
            {
                var data = form.ScreenLayouts[0].Data;
                // The two corner tiles test both edges. Right then down takes (0, 0) to (1, 1) and
                // pushes (31, 23) off the grid, so one tile remains.
                data[0, 0] = 1;
                data[31, 23] = 2;
                form.Raise("bMoveScreenRight_Click", "bMoveScreenRight");
                form.Raise("bMoveScreenDown_Click", "bMoveScreenDown");
                Assert.Equal(1, data[1, 1]);
                // Cast<short> flattens the two-dimensional array, so this counts every non-empty
                // cell in the layout.
                Assert.Equal(1, data.Cast<short>().Count(v => v != -1));

                // Left then up brings (1, 1) back to (0, 0) and (31, 23) to (30, 22). Nothing
                // wraps round to the far edge.
                data[31, 23] = 2;
                form.Raise("bMoveScreenLeft_Click", "bMoveScreenLeft");
                form.Raise("bMoveScreenUp_Click", "bMoveScreenUp");
                Assert.Equal(1, data[0, 0]);
                Assert.Equal(2, data[30, 22]);
                Assert.Equal(2, data.Cast<short>().Count(v => v != -1));
            }
        }

        [Fact]
        public void ClipboardTextIsImportedAndUnreadableTextIsReported()
        {
            using (var form = OpenWithLayout())
            {
                // The text mixes notations: 1 and 2 are decimal, 0FFh is hex with a leading 0 and
                // trailing h, and %11 is binary. Values fill row 0 from the left across both db
                // lines, giving 1, 2, 255, 3, and the next cell stays -1.
                Clipboard.SetText("db 1,2,0FFh\ndb %11");
                form.Raise("bScreenLayoutImport_Click", "bScreenLayoutImport");
                var data = form.ScreenLayouts[0].Data;
                Assert.Equal(new short[] { 1, 2, 255, 3, -1 }, new[] { data[0, 0], data[1, 0], data[2, 0], data[3, 0], data[4, 0] });

                Form message = null;
                // zz is not a number, so the import reports it in a dialog. The test closes that
                // dialog and only checks that one appeared.
                Clipboard.SetText("db 1,zz");
                using (Editor.WhenDialogShows(d => { message = d; d.Close(); }))
                    form.Raise("bScreenLayoutImport_Click", "bScreenLayoutImport");
                Assert.NotNull(message);
            }
        }

        [Fact]
        public void FullScreenEditorEditsTheSelectedLayout()
        {
            using (var form = OpenWithLayout())
            {
                EditScreen shown = null;
                using (Editor.WhenDialogShows(d =>
                {
                    // The cast proves the dialog shown is an EditScreen, and the handler is called
                    // while it is open, before Close.
                    shown = (EditScreen)d;
                    // A click on an empty cell claims the first free tile, 1, and sets the pixel.
                    shown.Call("pbScreen_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    d.Close();
                }))
                    form.Raise("bFullScreenEditor_Click", "bFullScreenEditor");

                // The dialog holds the same layout object and form rather than copies, so its
                // edits show up directly in form.ScreenLayouts.
                Assert.Same(form.ScreenLayouts[0], shown.ScreenLayout);
                Assert.Same(form, shown.Editor);
                Assert.Equal(1, form.ScreenLayouts[0].Data[0, 0]);
                // The pixel is written to tile 1 of tileset 0, which is the tileset block 0 of a
                // new layout points at.
                Assert.True(form.Tilesets[0].Tiles[1][0, 0]);
            }
        }

        [Fact]
        public void FullScreenEditorPaintsTheSamePixelOfAnotherCell()
        {
            using (var form = OpenWithLayout())
            using (var editor = new EditScreen { ScreenLayout = form.ScreenLayouts[0], Editor = form })
            {
                editor.Show();
                // The screen picture is also 32 cells wide, so x = cellDim is the top-left pixel
                // of cell (1, 0).
                int cellDim = editor.Get<PictureBox>("pbScreen").Width / 32;
                editor.Call("pbScreen_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                editor.Call("pbScreen_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, cellDim, 0, 0));
                // Each empty cell claims the next free tile, 1 and then 2. Clicking pixel (0, 0)
                // of the second cell sets pixel (0, 0) of tile 2 as well.
                Assert.Equal(new short[] { 1, 2 }, new[] { editor.ScreenLayout.Data[0, 0], editor.ScreenLayout.Data[1, 0] });
                Assert.True(form.Tilesets[0].Tiles[2][0, 0]);

                // After the release a right click on the same pixel clears it
                editor.Call("pbScreen_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, cellDim, 0, 0));
                editor.Call("pbScreen_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, cellDim, 0, 0));
                // The right click clears the same pixel of tile 2 that the left click set.
                Assert.False(form.Tilesets[0].Tiles[2][0, 0]);
            }
        }

        [Fact]
        public void SelectFileLoadsThePictureIntoTheImageDialog()
        {
            // The GUID in the name keeps repeated or parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), $"screen-{Guid.NewGuid()}.png");
            using (var picture = new Bitmap(16, 8))
            {
                picture.SetPixel(3, 2, Color.Red);
                picture.SetResolution(72, 72);
                picture.Save(file);
            }
            using (var dialog = new ImportImage())
            {
                dialog.Show();
                // An open dialog's OK button carries the caption Open, and the chosen path is
                // loaded straight away.
                using (Editor.WhenDialogShows(d => ChooseFile(d, file, "Open")))
                    dialog.Call("bSelectFile_Click", null, EventArgs.Empty);

                Assert.Equal(file, dialog.Get<TextBox>("tbFilename").Text);
                // The 16 by 8 picture comes back as a 256 by 192 image with the red pixel still at
                // (3, 2), so the picture is placed at its own size and not scaled to the screen.
                Assert.Equal(new Size(256, 192), dialog.CurrentImage.Size);
                Assert.Equal(Color.Red.ToArgb(), dialog.CurrentImage.GetPixel(3, 2).ToArgb());
                // Moving draws the same picture again one pixel further on.
                dialog.Call("bMoveRight_Click", null, EventArgs.Empty);
                Assert.Equal(Color.Red.ToArgb(), dialog.CurrentImage.GetPixel(4, 2).ToArgb());
            }
            File.Delete(file);
        }

        [Fact]
        public void ScreenShotIsA256x192PictureOfTheLayout()
        {
            string file = Path.Combine(Path.GetTempPath(), $"screen-{Guid.NewGuid()}.png");
            using (var form = OpenWithLayout())
            {
                // Tile 7 of the second tileset: left pixel of its top row red, on band 1.
                var tile = form.Tilesets[1].Tiles[7];
                tile[0, 0] = true;
                // Colour row 0 is the top pixel row of the tile, so its set pixel takes MediumRed.
                tile.SetForeColour(0, MSXColour.ColourName.MediumRed);
                form.ScreenLayouts[0].Tileset[1] = 1;
                // The screen is 24 rows in three blocks of eight, so row 9 is in block 1, which
                // now uses tileset 1. With 8-pixel cells, cell (2, 9) starts at pixel (16, 72).
                form.ScreenLayouts[0].Data[2, 9] = 7;

                using (Editor.WhenDialogShows(d => ChooseFile(d, file, "Save")))
                    form.Raise("exportScreenShot_Click", "exportScreenShot");
            }
            using (var shot = new Bitmap(file))
            {
                Assert.Equal(new Size(256, 192), shot.Size);
                // The set pixel takes the MSX1 palette colour. Its unset right-hand neighbour
                // shows white, the background colour the tile has here.
                Assert.Equal(((MSXColour)MSXColour.MSX1Palette[MSXColour.ColourName.MediumRed]).Colour.ToArgb(), shot.GetPixel(16, 72).ToArgb());
                Assert.Equal(Color.White.ToArgb(), shot.GetPixel(17, 72).ToArgb());
            }
            File.Delete(file);
        }

        /// <summary>
        /// A name table, two PATTERN sections of one tile each, a COLOR table for the second, and
        /// one sprite, split by a blank line and a comment.
        /// </summary>
        static string WriteDatFile()
        {
            string file = Path.Combine(Path.GetTempPath(), $"screen-{Guid.NewGuid()}.dat");
            // A section name ends with a colon, and its DB data may be on the lines below or, as
            // in the second PATTERN, on the same line.
            File.WriteAllLines(file, new[]
            {
                "NAME:",
                "DB #00,#01,#02",
                "PATTERN:",
                "DB #FF,#81,#81,#81,#81,#81,#81,#FF",
                "PATTERN: DB #18,#3C,#7E,#FF,#FF,#7E,#3C,#18",
                "COLOR:",
                "DB #F4,#61",
                "SPATT:",
                "DB #80,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00",
                "",
                "; right half",
                "DB #00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#00,#01",
            });
            return file;
        }

        [Fact]
        public void ICVGMLoadReadsNamesPatternsColoursAndSprites()
        {
            string file = WriteDatFile();
            var dat = new ICVGM();
            Assert.True(dat.Load(file));
            File.Delete(file);

            // The name table gives the tile numbers of row 0 in order. The cell after them stays
            // -1.
            Assert.Equal(new short[] { 0, 1, 2, -1 }, new[] { 0, 1, 2, 3 }.Select(x => dat.ScreenLayouts[0].Data[x, 0]));
            // Each PATTERN section becomes its own tileset, and all three blocks of the layout
            // point at index 1, the second one.
            Assert.Equal(new[] { 1, 1, 1 }, dat.ScreenLayouts[0].Tileset);
            Assert.Equal(2, dat.Tilesets.Count);
            Assert.Equal(new byte[] { 0xFF, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0xFF }, dat.Tilesets[0].Tiles[0].Data);
            // 0x3C is the second byte of the second section's pattern.
            Assert.Equal(0x3C, dat.Tilesets[1].Tiles[0].Data[1]);

            // The colour table belongs to the second PATTERN section: tiles 0-7 get F4, 8-15 get 61.
            Assert.Equal("F4F4F4F4F4F4F4F4", dat.Tilesets[1].Tiles[7].GetColourBytes());
            Assert.Equal("6161616161616161", dat.Tilesets[1].Tiles[8].GetColourBytes());
            // The first PATTERN section has no COLOR table, so every colour row of its tile stays
            // blank.
            Assert.True(dat.Tilesets[0].Tiles[0].ColourData.All(r => r.IsBlank));

            // The 32 SPATT bytes make one 16 by 16 sprite, left half first. 0x80 in the first byte
            // sets (0, 0), 0x01 in the last byte of the right half sets (15, 15), and (1, 0) stays
            // transparent.
            var sprite = dat.SpriteDefinitions.Single();
            Assert.NotEqual(MSXColour.ColourName.Transparent, sprite.grid[0, 0].Name);
            Assert.NotEqual(MSXColour.ColourName.Transparent, sprite.grid[15, 15].Name);
            Assert.Equal(MSXColour.ColourName.Transparent, sprite.grid[1, 0].Name);
        }

        [Fact]
        public void ICVGMFileReplacesTheProjectOrIsAddedToIt()
        {
            string file = WriteDatFile();
            using (var form = OpenWithLayout())
            {
                using (Editor.WhenDialogShows(d =>
                {
                    ((ImportICVGMFile)d).Input = new ICVGM();
                    ((ImportICVGMFile)d).Input.Load(file);
                    // Checking cbAddToCurrentProject makes the import append the file's tilesets,
                    // layout and sprite instead of replacing the project.
                    d.Get<CheckBox>("cbAddToCurrentProject").Checked = true;
                    d.Call("bImport_Click", null, EventArgs.Empty);
                }))
                    form.Raise("ImportICVGMFile_Click", "ImportICVGMFile");
                // Two tilesets and a layout were there; the file's layout points at its own second set.
                Assert.Equal(4, form.Tilesets.Count);
                Assert.Equal(2, form.ScreenLayouts.Count);
                // The file's layout pointed at its own tileset 1. Appended after the project's two
                // tilesets, that set sits at index 3.
                Assert.Equal(new[] { 3, 3, 3 }, form.ScreenLayouts[1].Tileset);
                Assert.Equal(2, form.Get<ListBox>("lbScreenLayouts").Items.Count);
                // The block combos are refilled and list all four tilesets.
                Assert.Equal(4, form.Get<ComboBox>("cbTilesetBlock0").Items.Count);
                Assert.Contains(form.Get<List<SpriteSet>>("_spriteSets")[0].Sprites, s => s.Name == "SPRITE_DAT_00");

                // Without the check box the import replaces everything: only the file's two
                // tilesets, its one layout and its sprite set remain, and the layout points at
                // index 1 again.
                using (Editor.WhenDialogShows(d =>
                {
                    ((ImportICVGMFile)d).Input = new ICVGM();
                    ((ImportICVGMFile)d).Input.Load(file);
                    d.Call("bImport_Click", null, EventArgs.Empty);
                }))
                    form.Raise("ImportICVGMFile_Click", "ImportICVGMFile");
                Assert.Equal(new[] { "Tileset_DAT_00", "Tileset_DAT_01" }, form.Tilesets.Select(t => t.Name));
                Assert.Equal(new[] { 1, 1, 1 }, form.ScreenLayouts.Single().Tileset);
                Assert.Equal("SPRITE_DAT_00", form.Get<List<SpriteSet>>("_spriteSets").Single().Sprites[0].Name);
            }
            File.Delete(file);
        }
    }
}
