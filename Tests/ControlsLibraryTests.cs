/*
 * Tests the MSXControls colour lookups and conversions, then the Palette and ColourSelection
 * controls, pressed at given pixel coordinates. Press calls a control's protected mouse handler by
 * name, taking the double-click one when clicks is two. The last test arms Editor.WhenDialogShows
 * before each double click, because the picker it opens is modal and must be answered from the
 * timer.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MSXControls;
using Xunit;
using static MSXControls.MSXColour.ColourName;

namespace MSXSpriteEditor.Tests
{
    /// <summary>
    /// MSXControls' colour rules and its controls, clicked as the mouse would.
    /// </summary>
    public class ControlsLibraryTests
    {
        static void Press(Control control, int x, int y, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            control.Call(clicks == 2 ? "OnMouseDoubleClick" : "OnMouseDown", new MouseEventArgs(button, clicks, x, y, 0));
        }

        [Fact]
        public void NearestColourTakesTheClosestEntryWithin128AndElseBlack()
        {
            // Alpha 0 gives Transparent whatever the colour's other components.
            Assert.Equal(Transparent, MSXColour.NearestColour(Color.FromArgb(0, 255, 255, 255)).Name);
            Assert.Equal(White, MSXColour.NearestColour(Color.White).Name);
            // (70, 230, 240) is a few steps from Cyan's (66, 235, 245) and takes it.
            Assert.Equal(Cyan, MSXColour.NearestColour(Color.FromArgb(70, 230, 240)).Name);
            Assert.Equal(Black, MSXColour.NearestColour(Color.FromArgb(20, 20, 20)).Name);
        }

        [Fact]
        public void GetFromColorFindsOnlyAnExactEntry()
        {
            Assert.Equal(Black, MSXColour.GetFromColor(Color.FromArgb(0, 0, 0)).Name);
            Assert.Equal(Cyan, MSXColour.GetFromColor(Color.FromArgb(66, 235, 245)).Name);
            // One step off in red finds no entry, and the result is Transparent.
            Assert.Equal(Transparent, MSXColour.GetFromColor(Color.FromArgb(67, 235, 245)).Name);
        }

        [Fact]
        public void TwoBitColourFromTheYUVSignsOrThePaletteOrder()
        {
            var blue = MSXColour.RGBtoYUV(0, 0, 255);
            // The Y, U and V of pure blue, rounded to five places.
            Assert.Equal(new[] { 0.114, 0.436, -0.10001 }, new[] { blue.Y, blue.U, blue.V }.Select(v => System.Math.Round(v, 5)));
            // == holds though every component differs; the two agree only in each component's
            // sign.
            Assert.True(new MSXColour.YUV(2, -1, 1) == new MSXColour.YUV(1, -0.436, 0.615));

            // Under YUV, with an empty entries list, pure red gives 2 and pure blue 1.
            Assert.Equal(2, MSXColour.TwoBitColour(Color.FromArgb(255, 0, 0), MSXColour.ConversionMethod.YUV, new Color[0]));
            Assert.Equal(1, MSXColour.TwoBitColour(Color.FromArgb(0, 0, 255), MSXColour.ConversionMethod.YUV, new Color[0]));
            var entries = Enumerable.Range(0, 6).Select(i => Color.FromArgb(i, i, i)).ToArray();
            // Under OrderedAssign the sixth entry gives 1, the third gives 2, and a colour with no
            // list to be found in gives 0.
            Assert.Equal(1, MSXColour.TwoBitColour(entries[5], MSXColour.ConversionMethod.OrderedAssign, entries));
            Assert.Equal(2, MSXColour.TwoBitColour(entries[2], MSXColour.ConversionMethod.OrderedAssign, entries));
            Assert.Equal(0, MSXColour.TwoBitColour(entries[2], MSXColour.ConversionMethod.OrderedAssign, new Color[0]));
        }

        [Fact]
        public void PaletteClickPicksTheColourUnderIt()
        {
            // Tall, as the full-screen editor has it: two columns of cells 26 pixels high
            using (var palette = new Palette { Size = new Size(56, 260) })
            {
                Palette.ColourClickedEventArgs args = null;
                palette.ColourClicked += (s, e) => args = e;
                // In a 56-by-260 palette, x 40 is in the second column and y 80 in the fourth
                // 26-pixel row, which holds Cyan; the event also reports the previous Black.
                Press(palette, 40, 80);
                Assert.Equal(Cyan, palette.SelectedColour);
                Assert.Equal(new[] { Black, Cyan }, new[] { args.OldColourName, args.CurrentColourName });

                // The right button, and the swatch below the cells, leave it
                args = null;
                // The right button is ignored, and y 26 * 8 + 10 = 218 falls below the eight rows
                // of cells, so neither press raises ColourClicked or changes the selection.
                Press(palette, 5, 5, MouseButtons.Right);
                Press(palette, 5, 26 * 8 + 10);
                Assert.Null(args);
                Assert.Equal(Cyan, palette.SelectedColour);
            }
        }

        [Fact]
        public void ColourSelectionClickSelectsASwatchAndTheSlotsFollowSetAndDecrease()
        {
            // Wide: each slot is its number (20 pixels) and a swatch (40), 60 apart
            using (var selection = new ColourSelection { Size = new Size(160, 20) })
            {
                // Setting slot 2 of a shorter list grows it, and the new slot 1 also takes White.
                selection.SetColour(2, White);
                Assert.Equal(new[] { Black, White, White }, selection.ColourList.ToArray());

                ColourSelection.ColourClickedEventArgs args = null;
                selection.ColourClicked += (s, e) => args = e;
                // A left press at x 85 raises nothing, while the right press at 110 reports slot 1
                // and makes it LastClicked.
                Press(selection, 85, 5);
                Assert.Null(args);
                Press(selection, 110, 5, MouseButtons.Right);
                Assert.Equal(new object[] { 1, White }, new object[] { args.Index, args.CurrentColourName });
                Assert.Equal(1, selection.LastClicked);

                // SelectedColour writes into the last-clicked slot, 1.
                selection.SelectedColour = Magenta;
                Assert.Equal(new[] { Black, Magenta, White }, selection.ColourList.ToArray());
                // Past the end, the selection falls back to the last slot
                selection.DecreaseColourCount();
                // Two decreases take three slots down to one; slot 1 is gone, so SelectedColour
                // reads slot 0, Black.
                selection.DecreaseColourCount();
                Assert.Equal(Black, selection.SelectedColour);
            }

            // Tall: the slots stack, each swatch one cell (20 pixels) in from the left
            using (var selection = new ColourSelection { Size = new Size(60, 200) })
            {
                selection.SetColour(1, White);
                ColourSelection.ColourClickedEventArgs args = null;
                selection.ColourClicked += (s, e) => args = e;
                // In the tall layout the press at (25, 45) lands on slot 1.
                Press(selection, 25, 45);
                Assert.Equal(1, args.Index);
            }
        }

        [Fact]
        public void DoubleClickOpensThePickerWhereAPaletteClickAcceptsAndClosingCancels()
        {
            using (var selection = new ColourSelection { Size = new Size(160, 20) })
            {
                selection.SetColour(1, White);
                ColourSelection.ColourClickedEventArgs changed = null;
                selection.ColourChanged += (s, e) => changed = e;

                using (Editor.WhenDialogShows(d => d.Close()))
                    Press(selection, 110, 5, clicks: 2);
                // Closing the picker without a choice raises no ColourChanged and keeps White.
                Assert.Null(changed);
                Assert.Equal(new[] { Black, White }, selection.ColourList.ToArray());

                using (Editor.WhenDialogShows(d =>
                {
                    var palette = d.Controls.OfType<Palette>().Single();
                    // Cells here are Height / 10 pixels tall; the press is in the second column
                    // and fourth row, the Cyan cell of the palette test.
                    int size = palette.Height / 10;
                    Press(palette, size + 2, 3 * size + 2);
                }))
                    Press(selection, 110, 5, clicks: 2);
                // A palette click alone accepts: slot 1 becomes Cyan and ColourChanged reports
                // slot 1, the old White and the new Cyan.
                Assert.Equal(new[] { Black, Cyan }, selection.ColourList.ToArray());
                Assert.Equal(new object[] { 1, White, Cyan }, new object[] { changed.Index, changed.OldColourName, changed.CurrentColourName });
            }
        }
    }
}
