/*
 * Exercises the sprite tab of EditSprite: drawing on the 16 by 16 grid, the shift, rotate and
 * invert tools, sprite sets and groups, undo, copy and paste, animation, and the text output in
 * each language and mode. Each test opens the editor, acts through the form's handlers and
 * controls by name, and reads the result from _spriteDef, _spriteSets, _spriteChanges and the
 * rendered pictures. Stroke turns grid cells into one press, some moves and a release. Cells
 * reduces the current sprite to its painted cells, and AssemblerOutput fills an Options object for
 * one Assembler mode so that the output can be compared line by line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MSXControls;
using MSXData;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class SpriteTabTests
    {
        /// <summary>
        /// The cast gives the typed MSXColour that the grid cells hold and compare by Name.
        /// </summary>
        static MSXColour Palette(MSXColour.ColourName name) => (MSXColour)MSXColour.MSX1Palette[name];

        /// <summary>
        /// _spriteDef is the sprite shown in the grid, and tests compare it by reference with
        /// entries of _spriteSets.
        /// </summary>
        static SpriteDefinition Current(EditSprite form) => form.Get<SpriteDefinition>("_spriteDef");

        /// <summary>
        /// Presses, drags over and releases the grid's cells with one button.
        /// </summary>
        static void Stroke(EditSprite form, MouseButtons button, params Point[] cells)
        {
            // The grid picture is 16 cells wide and each point aims at the centre of its cell. On
            // a 256-pixel picture, cell (2, 3) becomes (40, 56).
            int cell = form.Get<PictureBox>("sprite").Width / 16;
            var args = cells.Select(c => new MouseEventArgs(button, 1, c.X * cell + cell / 2, c.Y * cell + cell / 2, 0)).ToArray();
            // The first cell gets the press, the rest get moves, and the release comes at the last
            // cell. The handler names differ in case (Sprite_MouseDown, sprite_MouseMove) and must
            // match the form's names exactly.
            form.Raise("Sprite_MouseDown", "sprite", args[0]);
            foreach (var a in args.Skip(1))
                form.Raise("sprite_MouseMove", "sprite", a);
            form.Raise("Sprite_MouseUp", "sprite", args.Last());
        }

        /// <summary>
        /// The cells of the current sprite that are not transparent, with their colours.
        /// </summary>
        static Dictionary<Point, MSXColour.ColourName> Cells(EditSprite form)
        {
            // Keys are (x, y) grid positions. Assert.Equal compares dictionaries by content, so
            // two snapshots are equal when the same cells hold the same colours.
            var result = new Dictionary<Point, MSXColour.ColourName>();
            var sd = Current(form);
            for (int x = 0; x < 16; x++)
                for (int y = 0; y < 16; y++)
                    if (sd.grid[x, y].Name != MSXColour.ColourName.Transparent)
                        result[new Point(x, y)] = sd.grid[x, y].Name;
            return result;
        }

        /// <summary>
        /// Closes any modal dialog, such as ImportFromText's error message, so a failing test
        /// cannot block.
        /// </summary>
        static Timer CloseDialogs()
        {
            // Every 200 ms the timer closes whatever modal forms are open. ToArray copies them
            // first because closing a form changes Application.OpenForms while it is being
            // enumerated.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    f.Close();
            };
            timer.Start();
            // The caller disposes the timer through using, which stops it once the guarded call
            // returns.
            return timer;
        }

        /// <summary>
        /// The output options as the Options dialog sets them for each mode in Assembler.
        /// </summary>
        static Options AssemblerOutput(Options options, Options.OutputOptionTypes type)
        {
            options.OutputType = type;
            options.OutputLanguage = Options.OutputLanguages.Assembler;
            // Hex gives command "db" with a 0 in front and h behind, so 0x80 reads 080h. HexBlock
            // has no command and no markers. AssemblerBinary uses "db " with a % in front, and
            // Decimal uses "db " alone.
            options.OutputCommandText = type == Options.OutputOptionTypes.Hex ? "db" : type == Options.OutputOptionTypes.HexBlock ? "" : "db ";
            options.OutputLeadingText = type == Options.OutputOptionTypes.Hex ? "0" : type == Options.OutputOptionTypes.AssemblerBinary ? "%" : "";
            options.OutputTrailingText = type == Options.OutputOptionTypes.Hex ? "h" : "";
            // Eight values per line splits each 32-byte pattern into four lines.
            options.OutputValuesPerLine = 8;
            // The same object is changed and returned, so passing form.CurrentOptions changes the
            // form's own settings.
            return options;
        }

        [Fact]
        public void DrawingPaintsAndClearsCellsInOneUndoStepAStroke()
        {
            using (var form = Editor.Open())
            {
                // A left-button stroke over three cells of row 3 paints them in the first slot's
                // colour, black.
                Stroke(form, MouseButtons.Left, new Point(2, 3), new Point(3, 3), new Point(4, 3));
                Assert.Equal(new[] { 2, 3, 4 }, Cells(form).Keys.Select(p => p.X).OrderBy(x => x));
                Assert.All(Cells(form), c => Assert.Equal(MSXColour.ColourName.Black, c.Value));

                // A right-button stroke clears (3, 3) back to transparent.
                Stroke(form, MouseButtons.Right, new Point(3, 3));
                Assert.Equal(new[] { new Point(2, 3), new Point(4, 3) }, Cells(form).Keys.OrderBy(p => p.X));
                // Two strokes make two undo entries, however many cells each stroke touched.
                Assert.Equal(2, form.Get<List<SpriteDefinition>>("_spriteChanges").Count);

                // The grid shows drawn cells in their colour and transparent ones in the background colour.
                var sprite = form.Get<PictureBox>("sprite");
                int cell = sprite.Width / 16;
                using (var bitmap = new Bitmap(sprite.Width, sprite.Height))
                {
                    sprite.DrawToBitmap(bitmap, new Rectangle(0, 0, sprite.Width, sprite.Height));
                    // The painted (2, 3) shows black, and the cleared (3, 3) shows white, the
                    // background here.
                    Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(2 * cell + cell / 2, 3 * cell + cell / 2).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(3 * cell + cell / 2, 3 * cell + cell / 2).ToArgb());
                }
            }
        }

        [Fact]
        public void MovingWithoutAPressPaintsNothing()
        {
            using (var form = Editor.Open())
            {
                // This move has the left button flag set but no press came before it, and it
                // paints nothing.
                form.Raise("sprite_MouseMove", "sprite", new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0));
                Stroke(form, MouseButtons.Left, new Point(0, 0));
                // After the release, another such move at (60, 60) paints nothing either, so only
                // (0, 0) remains.
                form.Raise("sprite_MouseMove", "sprite", new MouseEventArgs(MouseButtons.Left, 0, 60, 60, 0));
                Assert.Equal(new[] { new Point(0, 0) }, Cells(form).Keys);
            }
        }

        [Fact]
        public void DesignModeSetsTheColourSlotsAndTheSprite()
        {
            using (var form = Editor.Open())
            {
                var slots = form.Get<ColourSelection>("colourSelection1");
                // Design mode 2 offers two colour slots, black and medium green.
                form.Get<RadioButton>("designMode2").Checked = true;
                Assert.Equal(new[] { MSXColour.ColourName.Black, MSXColour.ColourName.MediumGreen }, slots.ColourList.ToArray());

                // Drawing with both slots gives a two-colour sprite: two layers of data.
                Stroke(form, MouseButtons.Left, new Point(1, 1));
                // LastClicked chooses the slot the next stroke paints with, and slot 1 is medium
                // green.
                slots.Set("LastClicked", 1);
                Stroke(form, MouseButtons.Left, new Point(2, 2));
                Assert.Equal(MSXColour.ColourName.MediumGreen, Current(form).grid[2, 2].Name);
                // A sprite with two colours is no longer single colour, and the text output shows
                // two pattern sections.
                Assert.False(Current(form).SingleColour);
                Assert.Equal(2, form.Get<TextBox>("Hex").Lines.Count(l => l.Contains("pattern")));

                // Back in mode 1 only one slot remains, and it is black.
                form.Get<RadioButton>("designMode1").Checked = true;
                Assert.Single(slots.ColourList);
                Assert.Equal(MSXColour.ColourName.Black, slots.SelectedColour);
            }
        }

        [Fact]
        public void ShiftRotateAndInvertEachMakeOneUndoStep()
        {
            using (var form = Editor.Open())
            {
                Stroke(form, MouseButtons.Left, new Point(0, 0), new Point(1, 0));
                // ShiftDown moves every cell one row down, so (0, 0) and (1, 0) become (0, 1) and
                // (1, 1).
                form.Raise("ShiftDown_Click", "shiftDown");
                Assert.Equal(new[] { new Point(0, 1), new Point(1, 1) }, Cells(form).Keys.OrderBy(p => p.X));

                // Clockwise: (x, y) goes to (15 - y, x).
                form.Raise("RotateRight_Click", "rotateRight90");
                // By that rule, (0, 1) goes to (14, 0) and (1, 1) goes to (14, 1).
                Assert.Equal(new[] { new Point(14, 0), new Point(14, 1) }, Cells(form).Keys.OrderBy(p => p.Y));

                form.Raise("invertSprite_Click", "invertSprite");
                // Invert swaps painted and transparent cells: 256 cells minus the 2 painted ones.
                Assert.Equal(256 - 2, Cells(form).Count);
                Assert.False(Cells(form).ContainsKey(new Point(14, 0)));

                // The stroke, shift, rotate and invert make four undo entries.
                Assert.Equal(4, form.Get<List<SpriteDefinition>>("_spriteChanges").Count);
                // One undo steps back to before the invert, leaving the rotated pair.
                form.Call("UndoToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { new Point(14, 0), new Point(14, 1) }, Cells(form).Keys.OrderBy(p => p.Y));
            }
        }

        [Fact]
        public void FortyFiveDegreeRotationsTurnAboutTheCentreAndDropWhatLeavesTheGrid()
        {
            using (var form = Editor.Open())
            {
                var sd = Current(form);
                // 45 degrees turns a line just above the centre onto a diagonal: down to the
                // right for +45, up to the right for -45.
                foreach (bool right in new[] { true, false })
                {
                    // Init resets the sprite and row 7 is drawn again, so each direction starts
                    // from the same full line.
                    sd.Init();
                    for (int x = 0; x < 16; x++)
                        sd.grid[x, 7] = Palette(MSXColour.ColourName.Black);
                    form.Raise(right ? "RotateRight_Click" : "RotateLeft_Click", right ? "rotateRight" : "rotateLeft");
                    // Of the 16 cells, 11 stay on the grid. For +45 they lie on y = x - 1, and for
                    // -45 on y = 14 - x.
                    Assert.Equal(11, Cells(form).Count);
                    Assert.All(Cells(form).Keys, p => Assert.Equal(right ? p.X - 1 : 14 - p.X, p.Y));
                }
            }
        }

        [Fact]
        public void InvertLeavesTheOtherColour()
        {
            using (var form = Editor.Open())
            {
                var sd = Current(form);
                form.Get<RadioButton>("designMode2").Checked = true;
                sd.grid[1, 1] = Palette(MSXColour.ColourName.Black);
                sd.grid[2, 2] = Palette(MSXColour.ColourName.MediumGreen);
                // Invert works on the selected colour only: black (1, 1) becomes transparent,
                // transparent (0, 0) becomes black, and medium green (2, 2) is left alone.
                form.Raise("invertSprite_Click", "invertSprite");
                Assert.Equal(MSXColour.ColourName.Transparent, sd.grid[1, 1].Name);
                Assert.Equal(MSXColour.ColourName.MediumGreen, sd.grid[2, 2].Name);
                Assert.Equal(MSXColour.ColourName.Black, sd.grid[0, 0].Name);
            }
        }

        [Fact]
        public void NewSpriteGroupAndSetsFollowTheList()
        {
            using (var form = Editor.Open())
            {
                var list = form.Get<TreeView>("spriteList");
                var sets = form.Get<List<SpriteSet>>("_spriteSets");
                // The editor opens with sprite_1, and a new sprite is added after it and selected.
                form.Raise("NewSprite_Click", "NewSprite");
                Assert.Equal(new[] { "sprite_1", "sprite_2" }, list.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(1, list.SelectedNode.Index);
                Assert.Equal("sprite_2", form.Get<TextBox>("SpriteName").Text);

                // Typing a group sets the sprite's GroupName, adds it in brackets to the node text
                // and lists it as an animation group.
                form.Get<ComboBox>("cbSpriteGroup").Text = "walk";
                Assert.Equal("walk", sets[0].Sprites[1].GroupName);
                Assert.Equal("sprite_2 (walk)", list.Nodes[1].Text);
                Assert.Equal(new[] { "walk" }, form.Get<ComboBox>("cbAnimationGroup").Items.Cast<string>());

                // The spriteSet box renames the current set.
                form.Get<TextBox>("spriteSet").Text = "hero";
                Assert.Equal("hero", sets[0].Name);

                // Next on the last set starts a new one; previous goes back.
                form.Raise("nextSpriteSet_Click", "nextSpriteSet");
                // The new set starts with its own sprite_1, which is shown, and it has no groups
                // yet.
                Assert.Equal(2, sets.Count);
                Assert.Equal(new[] { "sprite_1" }, list.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Same(sets[1].Sprites[0], Current(form));
                Assert.Equal(sets[1].Name, form.Get<TextBox>("spriteSet").Text);
                Assert.Empty(form.Get<ComboBox>("cbAnimationGroup").Items);

                // With one sprite in the set there is nothing below it to move to.
                Assert.False(form.Get<Button>("bMoveDown").Enabled);

                form.Raise("prevSpriteSet_Click", "prevSpriteSet");
                // The first press goes back to set 0. The second press, already on set 0, leaves
                // it there and adds no set.
                form.Raise("prevSpriteSet_Click", "prevSpriteSet");
                Assert.Equal(0, form.Get<int>("CurrentSpriteSet"));
                Assert.Equal("hero", form.Get<TextBox>("spriteSet").Text);
                Assert.Equal(2, list.Nodes.Count);
                // Going back to a set selects its first sprite, and with two sprites Move Down is
                // enabled again.
                Assert.Equal(0, list.SelectedNode.Index);
                Assert.True(form.Get<Button>("bMoveDown").Enabled);
                Assert.Equal(2, sets.Count);
            }
        }

        [Fact]
        public void TheListFollowsSelectionMovesAndTheMultiPreview()
        {
            using (var form = Editor.Open())
            {
                var list = form.Get<TreeView>("spriteList");
                var sets = form.Get<List<SpriteSet>>("_spriteSets");
                form.Raise("NewSprite_Click", "NewSprite");
                form.Raise("NewSprite_Click", "NewSprite");

                // A click on the second small sprite selects it.
                form.Raise("pbMultiPreview_MouseDown", "pbMultiPreview", new MouseEventArgs(MouseButtons.Left, 1, 32 + 5, 5, 0));
                Assert.Equal(1, list.SelectedNode.Index);
                Assert.Same(sets[0].Sprites[1], Current(form));

                // Move Up swaps the sprite with the one above it and keeps it selected, now at
                // index 0.
                form.Raise("BMoveUp_Click", "bMoveUp");
                Assert.Equal(new[] { "sprite_2", "sprite_1", "sprite_3" }, list.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(0, list.SelectedNode.Index);
                Assert.Equal("sprite_2", form.Get<TextBox>("SpriteName").Text);
            }
        }

        [Fact]
        public void AMovedOrUndoneSingleColourSpriteStaysSingleColour()
        {
            using (var form = Editor.Open())
            {
                form.Raise("NewSprite_Click", "NewSprite");
                // sprite_2 is drawn in single colour and then moved to index 0. It keeps
                // SingleColour, and the shown design mode agrees with it.
                Stroke(form, MouseButtons.Left, new Point(1, 1));
                form.Raise("BMoveUp_Click", "bMoveUp");
                Assert.True(form.Get<List<SpriteSet>>("_spriteSets")[0].Sprites[0].SingleColour);
                Assert.True(form.Get<RadioButton>("designMode1").Checked);
                Assert.Single(form.Get<ColourSelection>("colourSelection1").ColourList);

                // Undoing the move brings back a sprite that is still single colour.
                form.Call("UndoToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Current(form).SingleColour);
            }
        }

        [Fact]
        public void CopyPasteAndUndoOfASpriteShowItsDesignMode()
        {
            using (var form = Editor.Open())
            {
                var slots = form.Get<ColourSelection>("colourSelection1");
                form.Get<RadioButton>("designMode2").Checked = true;
                Stroke(form, MouseButtons.Left, new Point(2, 3), new Point(3, 3));
                slots.Set("LastClicked", 1);
                Stroke(form, MouseButtons.Left, new Point(5, 5));
                var drawn = Cells(form);
                // The copied sprite has two colours. The new sprite is drawn in mode 1, so paste
                // must switch the mode.
                form.Call("CopyToolStripMenuItem_Click", null, EventArgs.Empty);
                form.Raise("NewSprite_Click", "NewSprite");
                form.Get<RadioButton>("designMode1").Checked = true;
                Stroke(form, MouseButtons.Left, new Point(9, 9));
                var before = Cells(form);

                // Paste replaces the whole sprite with the copy and switches the design mode and
                // slots to match it.
                form.Call("PasteToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(drawn, Cells(form));
                Assert.True(form.Get<RadioButton>("designMode2").Checked);
                Assert.Equal(new[] { MSXColour.ColourName.Black, MSXColour.ColourName.MediumGreen }, slots.ColourList.ToArray());

                // Undo restores the single-colour drawing together with its mode and single slot.
                form.Call("UndoToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(before, Cells(form));
                Assert.True(form.Get<RadioButton>("designMode1").Checked);
                Assert.Single(slots.ColourList);
            }
        }

        [Fact]
        public void UndoBringsBackTheNameAndGroupInTheirBoxes()
        {
            using (var form = Editor.Open())
            {
                var name = form.Get<TextBox>("SpriteName");
                var group = form.Get<ComboBox>("cbSpriteGroup");
                // Each edit of the name and of the group is its own undo step, and undo reverses
                // them in order, group first.
                name.Text = "hero";
                group.Text = "walk";
                form.Call("UndoToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("", group.Text);
                form.Call("UndoToolStripMenuItem_Click", null, EventArgs.Empty);
                // The second undo restores the name in both the box and the list, and with no
                // group left the animation list is empty.
                Assert.Equal("sprite_1", name.Text);
                Assert.Equal("sprite_1", form.Get<TreeView>("spriteList").Nodes[0].Text);
                Assert.Empty(form.Get<ComboBox>("cbAnimationGroup").Items);
            }
        }

        [Fact]
        public void AnimationStepsThroughTheGroupAtTheChosenTiming()
        {
            using (var form = Editor.Open())
            {
                var sets = form.Get<List<SpriteSet>>("_spriteSets");
                form.Raise("NewSprite_Click", "NewSprite");
                form.Raise("NewSprite_Click", "NewSprite");
                // Sprites 0 and 2 form the group walk, and only sprite 2 has a coloured top-left
                // cell, dark red.
                sets[0].Sprites[0].GroupName = "walk";
                sets[0].Sprites[2].GroupName = "walk";
                sets[0].Sprites[2].grid[0, 0] = Palette(MSXColour.ColourName.DarkRed);
                // The group list is rebuilt after GroupName was set directly, so that "walk" is
                // among the items to select.
                form.Call("UpdateGroupList");
                var group = form.Get<ComboBox>("cbAnimationGroup");
                group.SelectedItem = "walk";

                var pb = form.Get<PictureBox>("pbAnimation");
                // Renders the animation picture and reads pixel (1, 1), inside the frame's
                // top-left cell.
                Func<Color> corner = () =>
                {
                    using (var bitmap = new Bitmap(pb.Width, pb.Height))
                    {
                        pb.DrawToBitmap(bitmap, new Rectangle(0, 0, pb.Width, pb.Height));
                        return bitmap.GetPixel(1, 1);
                    }
                };
                // The first frame, sprite 0, is blank there and shows white. A tick moves to
                // sprite 2, dark red, and the next tick returns to sprite 0, so the animation
                // skips sprite 1, which is not in the group.
                Assert.Equal(Color.White.ToArgb(), corner().ToArgb());
                form.Raise("AnimationTimer_Tick", "animationTimer");
                Assert.Equal(Palette(MSXColour.ColourName.DarkRed).Colour.ToArgb(), corner().ToArgb());
                form.Raise("AnimationTimer_Tick", "animationTimer");
                Assert.Equal(Color.White.ToArgb(), corner().ToArgb());

                // The steps above ran with the timer stopped; a timing starts it.
                var timer = form.Get<Timer>("animationTimer");
                // A timing of 3 gives a 300 ms interval, 100 ms per step, and 0 stops the timer.
                form.Get<NumericUpDown>("upAnimationTiming").Value = 3;
                Assert.True(timer.Enabled);
                Assert.Equal(300, timer.Interval);
                form.Get<NumericUpDown>("upAnimationTiming").Value = 0;
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void SpriteDataShowsTheDrawnSpriteAndImportsBack()
        {
            using (var form = Editor.Open())
            {
                // Passing CurrentOptions sets the form's own output to Assembler hex.
                AssemblerOutput(form.CurrentOptions, Options.OutputOptionTypes.Hex);
                // (0, 0) sets bit 7 of byte 0, giving 080h. (9, 1) is in the right half, row 1,
                // which is byte 17, bit 6, giving 040h on the third line.
                Stroke(form, MouseButtons.Left, new Point(0, 0), new Point(9, 1));
                var hex = form.Get<TextBox>("Hex");
                Assert.Equal(new[]
                {
                    "; Sprite default-sprite_1 pattern 1",
                    "   db 080h,000h,000h,000h,000h,000h,000h,000h",
                    "   db 000h,000h,000h,000h,000h,000h,000h,000h",
                    "   db 000h,040h,000h,000h,000h,000h,000h,000h",
                    "   db 000h,000h,000h,000h,000h,000h,000h,000h",
                }, hex.Lines);

                // drawn holds the two cells from before the extra stroke below.
                var drawn = Cells(form);
                // A line without its directive keeps its first value
                string text = hex.Text.Replace(",", ", ").Replace("db 080h", "080h");
                // Import replaces the sprite: a cell drawn since is gone after it.
                Stroke(form, MouseButtons.Left, new Point(5, 5));
                // The edited text has spaces after the commas and no db on the first data line, so
                // the import must accept both.
                hex.Text = text;
                // The import asks for confirmation, and Yes lets it overwrite the sprite.
                using (Editor.WhenDialogShows(d => d.DialogResult = DialogResult.Yes))
                    form.Raise("ImportSprite_Click", "ImportSprite");
                Assert.Equal(drawn, Cells(form));
            }
        }

        [Fact]
        public void EveryOutputModeReadsBackAndTheOptionsGivenAreUsed()
        {
            using (var form = Editor.Open())
            {
                var sd = Current(form);
                // A two-colour sprite: black at (3, 4) and (12, 15), medium green at (5, 6).
                sd.grid[3, 4] = sd.grid[12, 15] = Palette(MSXColour.ColourName.Black);
                sd.grid[5, 6] = Palette(MSXColour.ColourName.MediumGreen);
                var drawn = Cells(form);

                foreach (var type in new[] { Options.OutputOptionTypes.HexBlock, Options.OutputOptionTypes.Hex, Options.OutputOptionTypes.Decimal, Options.OutputOptionTypes.AssemblerBinary })
                {
                    // UpdateHexDisplay returns the lines for the options it is given. Each mode's
                    // text, read back into a cleared sprite, must give the same cells.
                    string[] lines = form.UpdateHexDisplay(AssemblerOutput(new Options(), type));
                    sd.Init();
                    using (CloseDialogs())
                        Assert.True(form.ImportFromText(string.Join("\n", lines)));
                    Assert.Equal(drawn, Cells(form));
                }

                var block = AssemblerOutput(new Options(), Options.OutputOptionTypes.HexBlock);
                // HexBlock gives four lines of exactly 32 uppercase hex digits, with no command,
                // markers or comment lines.
                Assert.Equal(4, form.UpdateHexDisplay(block).Length);
                Assert.All(form.UpdateHexDisplay(block), l => Assert.Matches("^[0-9A-F]{32}$", l));

                // The options passed in, not the current ones, give the language and the values per line.
                var c = new Options { OutputLanguage = Options.OutputLanguages.C, OutputType = Options.OutputOptionTypes.Hex, OutputValuesPerLine = 16 };
                string[] cLines = form.UpdateHexDisplay(c);
                // C output is a comment line, then one array per pattern named after the set and
                // sprite. At 16 values per line each 32-byte pattern takes two lines, the first
                // ending in a comma, then "};". The second pattern's array gets _2, ten lines in
                // all.
                Assert.Equal("// Sprite default-sprite_1 pattern 1", cLines[0]);
                Assert.Equal("const byte default_SPRITE_1[] = {", cLines[1]);
                Assert.StartsWith(" 0x00,0x00,0x00,0x00,0x10,", cLines[2]);
                Assert.EndsWith(",", cLines[2]);
                Assert.Equal("};", cLines[4]);
                Assert.Equal("const byte default_SPRITE_1_2[] = {", cLines[6]);
                Assert.Equal(10, cLines.Length);

                var basic = new Options();
                // OutputDefaults fills the CVBasic hex settings. The lines then start with DATA
                // BYTE and use $ for hex, again ten in all.
                basic.OutputDefaults(Options.OutputOptionTypes.Hex, Options.OutputLanguages.CVBasic);
                basic.OutputLanguage = Options.OutputLanguages.CVBasic;
                string[] basicLines = form.UpdateHexDisplay(basic);
                Assert.Equal("' Sprite default-sprite_1 pattern 1", basicLines[0]);
                Assert.StartsWith("   DATA BYTE  $00,$00,$00,$00,$10,", basicLines[1]);
                Assert.Equal(10, basicLines.Length);
            }
        }

        [Fact]
        public void TheOptionsDialogExampleShowsTheSpriteInItsOwnOptions()
        {
            using (var form = Editor.Open())
            {
                Current(form).grid[0, 0] = Palette(MSXColour.ColourName.Black);
                // The form's options are set to Assembler hex before the dialog copies them.
                AssemblerOutput(form.CurrentOptions, Options.OutputOptionTypes.Hex);
                // The dialog's own copy of the options has 0 values per line while it loads.
                using (var dialog = new EditOptions(form))
                {
                    dialog.Show();
                    // DoEvents lets the dialog finish loading and write its example before it is
                    // read.
                    Application.DoEvents();
                    var example = dialog.Get<TextBox>("ExampleOutput");
                    Assert.Equal("   db 080h,000h,000h,000h,000h,000h,000h,000h", example.Lines[1]);

                    // CV Basic takes its own hex marker, and binary keeps its marker
                    dialog.Get<RadioButton>("language3").Checked = true;
                    Assert.StartsWith("   DATA BYTE $80,$00,", example.Lines[1]);
                    dialog.Get<RadioButton>("outputMode4").Checked = true;
                    // Choosing binary under CV Basic keeps % as the leading characters.
                    Assert.Equal("%", dialog.Get<TextBox>("LeadingCharacters").Text);

                    dialog.Get<RadioButton>("language2").Checked = true;
                    Assert.Equal("const byte default_SPRITE_1[] = {", example.Lines[1]);
                    // The example switches to C, but the form's CurrentOptions still hold "db", so
                    // the dialog changed only its own copy.
                    Assert.Equal("db", form.CurrentOptions.OutputCommandText);
                }
            }
        }

        [Fact]
        public void CopyOutputAndCtrlAWorkOnTheSpriteData()
        {
            using (var form = Editor.Open())
            {
                var hex = form.Get<TextBox>("Hex");
                // Copy puts the whole sprite text on the clipboard.
                form.Raise("CopyOutput_Click", "CopyOutput");
                Assert.Equal(hex.Text, Clipboard.GetText());

                // With the caret at the start, a Ctrl+A key-up selects all the text.
                hex.Select(0, 0);
                form.Raise("Hex_KeyUp", "Hex", new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(hex.Text, hex.SelectedText);
            }
        }

        [Fact]
        public void BackgroundColourRepaintsAndKeepsTheAnimation()
        {
            using (var form = Editor.Open())
            {
                var background = form.Get<ColourSelection>("colourSelectionBackground");
                var list = form.Get<TreeView>("spriteList");
                // A group, its animation and a timing are set first so the test can show the
                // background change keeps them.
                form.Get<ComboBox>("cbSpriteGroup").Text = "walk";
                form.Get<ComboBox>("cbAnimationGroup").SelectedItem = "walk";
                form.Get<NumericUpDown>("upAnimationTiming").Value = 2;

                background.SelectedColour = MSXColour.ColourName.DarkBlue;
                // The handler is called by hand with the new and old colours in the event
                // arguments.
                form.Call("colourSelectionBackground_ColourChanged", background, new ColourSelection.ColourClickedEventArgs { Index = 0, CurrentColourName = MSXColour.ColourName.DarkBlue, OldColourName = MSXColour.ColourName.White });
                // The sprite list takes the new background colour.
                Assert.Equal(Palette(MSXColour.ColourName.DarkBlue).Colour.ToArgb(), list.BackColor.ToArgb());
                Assert.Equal("walk", form.Get<ComboBox>("cbAnimationGroup").Text);
                Assert.Equal(2, form.Get<NumericUpDown>("upAnimationTiming").Value);

                var preview = form.Get<PictureBox>("preview");
                using (var bitmap = new Bitmap(preview.Width, preview.Height))
                {
                    preview.DrawToBitmap(bitmap, new Rectangle(0, 0, preview.Width, preview.Height));
                    // The preview's corner pixel, in an unpainted cell, shows the new background
                    // colour.
                    Assert.Equal(Palette(MSXColour.ColourName.DarkBlue).Colour.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                }
            }
        }
    }
}
