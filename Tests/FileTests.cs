/*
 * Drives the EditSprite form through its private members, using the Call, Get and Raise helpers,
 * to check file save and load, assembler export, recent files and the options dialog. xUnit builds
 * a new FileTests for each test, so each test gets its own temporary folder, which Dispose deletes
 * along with its contents. Projects are built in one form, saved, and then loaded into a second,
 * fresh form. Recent files and options are stored in the application's settings, which every test
 * shares, so the options test puts its values back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MSXControls;
using MSXData;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class FileTests : IDisposable
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits with no hyphens, which makes the folder name unique
        /// for each test instance.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "FileTests" + Guid.NewGuid().ToString("N"));

        public FileTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        static MSXColour Colour(MSXColour.ColourName name)
        {
            return (MSXColour)MSXColour.MSX1Palette[name];
        }

        static void Save(EditSprite form, string path, string fileType)
        {
            // FileType is a non-public enum nested in EditSprite, so it is found by reflection and
            // parsed from the given member name before Save is called.
            form.Call("Save", path, Enum.Parse(typeof(EditSprite).GetNestedType("FileType", BindingFlags.NonPublic), fileType));
        }

        /// <summary>
        /// Draws "ship": the top row of its left half and two pixels of its right half in light
        /// red, so its pattern bytes are FF, 15 zeros, 00, 80, 13 zeros, 01.
        /// </summary>
        static SpriteDefinition DrawShip(SpriteDefinition ship)
        {
            ship.Name = "ship";
            for (int x = 0; x < 8; x++)
                ship.grid[x, 0] = Colour(MSXColour.ColourName.LightRed);
            ship.grid[8, 1] = Colour(MSXColour.ColourName.LightRed);
            ship.grid[15, 15] = Colour(MSXColour.ColourName.LightRed);
            return ship;
        }

        static List<SpriteSet> SpriteSets(EditSprite form)
        {
            return form.Get<List<SpriteSet>>("_spriteSets");
        }

        [Fact]
        public void ProjectSavedAsSprLoadsBackTheSame()
        {
            string path = Path.Combine(_folder, "project.spr");
            using (var form = Editor.Open())
            {
                // Names with the characters XML escapes
                var ship = DrawShip(SpriteSets(form)[0].Sprites[0]);
                ship.GroupName = "player & \"co\"";
                // The group list is rebuilt so that it contains the new group name before the
                // combo box selects it.
                form.Call("UpdateGroupList");
                form.Get<ComboBox>("cbAnimationGroup").SelectedItem = ship.GroupName;
                // A two-colour sprite, away from the first set, which the loader shows at once
                var second = new SpriteSet { Name = "enemies <2>" };
                second.Sprites[0].Name = "bat";
                second.Sprites[0].grid[7, 7] = Colour(MSXColour.ColourName.DarkBlue);
                // Two colours make bat a two-colour sprite, so its second layer is saved too.
                second.Sprites[0].grid[3, 9] = Colour(MSXColour.ColourName.White);
                SpriteSets(form).Add(second);
                var tiles = form.Tilesets[0];
                tiles.Name = "walls";
                tiles.Tiles[1].SetPatternBytes("183C7EFF00FF55AA");
                tiles.Tiles[1].SetColourBytes("F1E2D3C4B5A69788");
                tiles.Tiles[1].Name = "brick's";
                form.Tilesets.Add(new Tileset { Name = "floors & walls" });
                var layout = new ScreenLayout { Name = "level <1>" };
                // Tileset slot 2 points at the second tileset, index 1.
                layout.Tileset[2] = 1;
                layout.Data[31, 23] = 1;
                form.ScreenLayouts.Add(layout);
                Save(form, path, "Normal");
            }

            using (var form = Editor.Open())
            {
                form.LoadFile(path);

                var sets = SpriteSets(form);
                Assert.Equal(new[] { "default", "enemies <2>" }, sets.Select(s => s.Name));
                var ship = sets[0].Sprites.Single();
                Assert.Equal(new[] { "ship", "player & \"co\"" }, new[] { ship.Name, ship.GroupName });
                Assert.Equal(MSXColour.ColourName.LightRed, ship.Colour1.Name);
                // The expected value is FF, then 15 zero bytes, then 00 80 (bytes 16 and 17), then
                // 13 zero bytes and 01: 32 bytes in all.
                Assert.Equal("FF" + new string('0', 30) + "0080" + new string('0', 26) + "01", ship.GetLayerBytes(0));
                var bat = sets[1].Sprites.Single();
                Assert.False(bat.SingleColour);
                Assert.Equal(new[] { MSXColour.ColourName.DarkBlue, MSXColour.ColourName.White, MSXColour.ColourName.DarkBlue, MSXColour.ColourName.White },
                    new[] { bat.Colour1.Name, bat.Colour2.Name, bat.grid[7, 7].Name, bat.grid[3, 9].Name });
                Assert.Equal(new[] { "walls", "floors & walls" }, form.Tilesets.Select(t => t.Name));
                var tiles = form.Tilesets[0];
                Assert.Equal("183C7EFF00FF55AA", tiles.Tiles[1].GetPatternBytes());
                Assert.Equal("F1E2D3C4B5A69788", tiles.Tiles[1].GetColourBytes());
                var layout = form.ScreenLayouts.Single();
                // Slots 0 and 1 were never set, so they stay 0.
                Assert.Equal(new[] { 0, 0, 1 }, layout.Tileset);
                // Cell (0, 0) was never set and stays -1.
                Assert.Equal(new[] { "level <1>", "1", "-1" }, new[] { layout.Name, layout.Data[31, 23].ToString(), layout.Data[0, 0].ToString() });

                // Save writes the loaded project back to its own name, unchanged, once the animation
                // group, which loading leaves unchosen, is chosen again
                form.Get<ComboBox>("cbAnimationGroup").SelectedItem = ship.GroupName;
                string first = File.ReadAllText(path);
                // The file is deleted so that the Save click has to write it again.
                File.Delete(path);
                // Save from the menu writes to the name the form loaded from, and the result must
                // match the earlier file byte for byte.
                form.Raise("SaveToolStripMenuItem_Click", "saveToolStripMenuItem");
                Assert.Equal(first, File.ReadAllText(path));
                Assert.Equal("brick's", tiles.Tiles[1].Name);
            }
        }

        [Fact]
        public void AsmExportOfASpriteFollowsTheOptions()
        {
            string path = Path.Combine(_folder, "ship.asm");
            using (var form = Editor.Open())
            {
                DrawShip(SpriteSets(form)[0].Sprites[0]);
                // With no tilesets, the export holds only the sprite section.
                form.Tilesets.Clear();
                form.CurrentOptions.OutputDefaults(Options.OutputOptionTypes.Hex, Options.OutputLanguages.Assembler);
                form.CurrentOptions.CompressSprites = false;

                Save(form, path, "Asm");
            }

            // Seven zero bytes; each db line holds 8 bytes, so 32 bytes take four lines.
            string zeros = "000h,000h,000h,000h,000h,000h,000h";
            // The label joins the set name with the sprite name in upper case. The third line
            // begins at byte 16, so 080h is byte 17, and 001h ends byte 31. Line endings are
            // normalised before comparing.
            Assert.Equal(string.Join("\n",
                ";***************************************",
                "; ship Sprite definitions",
                ";***************************************",
                "",
                "default_SHIP:",
                "; Sprite default-ship pattern 1 ... Pattern No: 0",
                "   db  0FFh," + zeros,
                "   db  000h," + zeros,
                "   db  000h,080h,000h,000h,000h,000h,000h,000h",
                "   db  " + zeros + ",001h",
                ""), File.ReadAllText(path).Replace("\r\n", "\n"));
        }

        [Theory]
        [InlineData(Options.CompressionTypes.Pletter, "PL")]
        public void CompressedAsmExportUnpacksToTheSprites(Options.CompressionTypes type, string suffix)
        {
            string path = Path.Combine(_folder, "ship.asm");
            byte[] sprites;
            using (var form = Editor.Open())
            {
                var sets = SpriteSets(form);
                DrawShip(sets[0].Sprites[0]);
                // A second copy of ship gives the compressor 64 bytes to pack.
                sets[0].Sprites.Add(DrawShip(new SpriteDefinition(16)));
                // ship is single-colour, so its Data is 64 hex digits. Each pair is one of its 32
                // pattern bytes.
                sprites = sets[0].Sprites.SelectMany(s => Enumerable.Range(0, 32).Select(i => Convert.ToByte(s.Data.Substring(i * 2, 2), 16))).ToArray();
                form.Tilesets.Clear();
                form.CurrentOptions.OutputDefaults(Options.OutputOptionTypes.Hex, Options.OutputLanguages.Assembler);
                form.CurrentOptions.CompressSprites = true;
                form.CurrentOptions.CompressionType = type;

                Save(form, path, "Asm");
            }

            var lines = File.ReadAllLines(path);
            // The compressed label ends with the compression type's suffix, for example PL for
            // Pletter.
            int label = Array.IndexOf(lines, "SPRITE_PATTERNS_default_" + suffix + ":");
            // Reads the db lines after the label until the first other line. Substring(7) skips
            // the 7-character "   db  " prefix, and each value has its trailing h removed before
            // it is parsed as hex.
            byte[] packed = lines.Skip(label + 1).TakeWhile(l => l.StartsWith("   db  "))
                .SelectMany(l => l.Substring(7).Split(','))
                .Select(v => Convert.ToByte(v.TrimEnd('h'), 16)).ToArray();
            // The line above the label gives the packed length, which must equal the number of
            // bytes read.
            Assert.EndsWith("Length: " + packed.Length, lines[label - 1]);
            Assert.Equal(sprites, CompressionTests.Unpack(type, packed));
        }

        static string[] RecentMenu(EditSprite form)
        {
            // Raising DropDownOpening rebuilds the menu items from the recent list before their
            // texts are read.
            form.Raise("recentFilesToolStripMenuItem_DropDownOpening", "recentFilesToolStripMenuItem");
            return form.Get<ToolStripMenuItem>("recentFilesToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void RecentFilesListNewestFirstLoadTheChoiceAndOutlastARestart()
        {
            string older = Path.Combine(_folder, "older.spr");
            string newer = Path.Combine(_folder, "newer.spr");
            using (var form = Editor.Open())
            {
                // The private list is cleared so that files from earlier runs don't appear. An
                // empty list shows the single item "(none)".
                form.Get<List<string>>("_recentFileList").Clear();
                Assert.Equal(new[] { "(none)" }, RecentMenu(form));

                SpriteSets(form)[0].Name = "old set";
                Save(form, older, "Normal");
                SpriteSets(form)[0].Name = "new set";
                Save(form, newer, "Normal");
                // The file saved last is listed first.
                Assert.Equal(new[] { newer, older }, RecentMenu(form));

                form.Call("Init");
                // Item 1 is older. Clicking it loads that project into the form.
                form.Get<ToolStripMenuItem>("recentFilesToolStripMenuItem").DropDownItems[1].PerformClick();
                Assert.Equal(older, form.Get<string>("_filename"));
                Assert.Equal("old set", SpriteSets(form)[0].Name);
                form.Close();
            }

            // Passing true lets Activator use the Settings class's non-public constructor, so a
            // fresh instance reads what was stored.
            var settings = (System.Configuration.ApplicationSettingsBase)Activator.CreateInstance(
                typeof(EditSprite).Assembly.GetType("MSXSpriteEditor.Properties.Settings"), true);
            // older was opened last, so it is now first in the stored list, ahead of newer.
            Assert.Equal(new[] { older, newer }, ((System.Collections.Specialized.StringCollection)settings["RecentFileList"]).Cast<string>().Take(2));
            using (var form = Editor.Open())
                Assert.Equal(new[] { older, newer }, RecentMenu(form).Take(2));
        }

        [Fact]
        public void OptionsSaveKeepsTheChoiceAndCancelDropsIt()
        {
            using (var form = Editor.Open())
            {
                var options = form.CurrentOptions;
                options.OutputDefaults(Options.OutputOptionTypes.Hex, Options.OutputLanguages.Assembler);
                options.CompressionType = Options.CompressionTypes.Pletter;
                options.CompressSprites = false;
                try
                {
                    // Close runs before Save, so the first pass must leave the options as they
                    // were.
                    foreach (string button in new[] { "CloseButton_Click", "SaveButton_Click" })
                    {
                        using (var dialog = new EditOptions(form))
                        {
                            dialog.Show();
                            // These are the choices that the later assertions expect as Decimal,
                            // Dan3 and sprite compression on.
                            dialog.Get<RadioButton>("outputMode3").Checked = true;
                            dialog.Get<RadioButton>("compression4").Checked = true;
                            dialog.Get<CheckBox>("CompressSpriteOutput").Checked = true;
                            dialog.Call(button, null, EventArgs.Empty);
                        }
                        if (button == "CloseButton_Click")
                            Assert.Equal(new object[] { Options.OutputOptionTypes.Hex, Options.CompressionTypes.Pletter, false },
                                new object[] { options.OutputType, options.CompressionType, options.CompressSprites });
                    }

                    // The next start reads the saved choice.
                    using (var next = Editor.Open())
                        foreach (var kept in new[] { options, next.CurrentOptions })
                            Assert.Equal(new object[] { Options.OutputOptionTypes.Decimal, Options.CompressionTypes.Dan3, true, "" },
                                new object[] { kept.OutputType, kept.CompressionType, kept.CompressSprites, kept.OutputLeadingText });
                }
                finally
                {
                    // Other tests read the same settings file
                    options.OutputDefaults(Options.OutputOptionTypes.Hex, Options.OutputLanguages.Assembler);
                    options.CompressionType = Options.CompressionTypes.Pletter;
                    options.CompressSprites = false;
                    // SaveToConfig writes the restored values back, so later tests start from the
                    // baseline.
                    options.SaveToConfig();
                }
            }
        }
    }
}
