/*
 * Pairs an MSX palette colour with a separate System.Drawing Color value.
 */
using System.Drawing;

namespace MSXControls
{
    public class ColourList
    {
        public MSXColour MSXColour { get; set; }

        public Color OriginalColor { get; set; }
    }
}
