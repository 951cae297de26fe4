/*
 * Models the sixteen-entry MSX1 palette as an OrderedDictionary keyed by ColourName, with the
 * entries inserted in enum order. Each key therefore maps both to an RGB entry and to the position
 * equal to its enum value. Arbitrary colours are mapped onto the palette in two ways:
 * NearestColour measures Euclidean RGB distance, and GetFromColor looks for an exact match.
 * TwoBitColour reduces a colour to a value from 0 to 3, either from the signs of its YUV chroma or
 * from its position in a source palette. The nested YUV struct holds the chroma values and clamps
 * each component to its range.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;

namespace MSXControls
{
    public class MSXColour
    {
        /// <summary>
        /// Colour conversion methods
        /// </summary>
        public enum ConversionMethod
        {
            /// <summary>
            /// Takes the value from the colour's position in a source palette, modulo four.
            /// </summary>
            OrderedAssign,
            /// <summary>
            /// Takes the value from the signs of the U and V components.
            /// </summary>
            YUV
        }

        /// <summary>
        /// MSX1 Colour Names
        /// </summary>
        public enum ColourName
        {
            /// <summary>
            /// Transparent and Black share RGB 0, 0, 0 in MSX1Palette, so code that needs to tell
            /// them apart goes by Name or by alpha.
            /// </summary>
            Transparent,
            Black, MediumGreen, LightGreen, DarkBlue, LightBlue, DarkRed,
            Cyan, MediumRed, LightRed, DarkYellow, LightYellow, DarkGreen,
            Magenta, Gray, White
        }

        /// <summary>
        /// Each component is clamped to its range on every write, through both the constructor and
        /// the property setters.
        /// </summary>
        public struct YUV
        {
            /// <summary>
            /// Left at its default value, so all three components are zero.
            /// </summary>
            public static readonly YUV Empty;

            private double _y; // range - 0 to 1
            private double _u; // range - -0.436 to 0.436
            private double _v; // range - -0.615 to 0.615

            /// <summary>
            /// Performs an equality check on two YUV objects.
            /// </summary>
            public static bool operator == (YUV item1, YUV item2)
            {
                // Components that differ by less than 0.001 count as equal.
                return (Math.Abs(item1.Y - item2.Y) < 0.001)
                    && (Math.Abs(item1.U - item2.U) < 0.001)
                    && (Math.Abs(item1.V - item2.V) < 0.001);
            }
        
            /// <summary>
            /// Performs an inequality check on two YUV objects.
            /// </summary>
            public static bool operator != (YUV item1, YUV item2)
            {
                return (Math.Abs(item1.Y - item2.Y) > 0.001)
                    || (Math.Abs(item1.U - item2.U) > 0.001)
                    || (Math.Abs(item1.V - item2.V) > 0.001);
            }

            public double Y
            {
                get => _y;
                set
                {
                    _y = value;
                    // Values above 1 become 1 and values below 0 become 0.
                    _y = _y > 1 ? 1 : (_y < 0 ? 0 : _y);
                }
            }

            public double U
            {
                get => _u;
                set
                {
                    _u = value;
                    _u = _u > 0.436 ? 0.436 : (_u < -0.436 ? -0.436 : _u);
                }
            }

            public double V
            {
                get => _v;
                set
                {
                    _v = value;
                    _v = _v > 0.615 ? 0.615 : (_v < -0.615 ? -0.615 : _v);
                }
            }

            public YUV(double y, double u, double v)
            {
                // A struct constructor assigns the fields directly, so it repeats the setters'
                // clamping.
                _y = y > 1 ? 1 : (y < 0 ? 0 : y);
                _u = u > 0.436 ? 0.436 : (u < -0.436 ? -0.436 : u);
                _v = v > 0.615 ? 0.615 : (v < -0.615 ? -0.615 : v);
            }

            /// <summary>
            /// Checks equality between this YUV and a provided YUV Object.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                // Rejects objects that are not YUV before the unboxing cast.
                if (GetType() != obj.GetType()) return false;
                return this == (YUV)obj;
            }

            /// <summary>
            /// Calculates a hashcode for the current YUV object.
            /// </summary>
            public override int GetHashCode()
            {
                return Y.GetHashCode() ^ U.GetHashCode() ^ V.GetHashCode();
            }
        }

        /// <summary>
        /// Scales each 0–255 channel to 0–1 and applies BT.601 weights, and the results pass
        /// through the clamping setters. White gives Y 1.0, U about 0.00001 and V 0.
        /// </summary>
        public static YUV RGBtoYUV(int red, int green, int blue)
        {
            YUV yuv = default(YUV);
            var r = red / 255.0;
            var g = green / 255.0;
            var b = blue / 255.0;
            yuv.Y = (0.299 * r) + (0.587 * g) + (0.114 * b);
            yuv.U = (-0.14713 * r) - (0.28886 * g) + (0.436 * b);
            yuv.V = (0.615 * r) - (0.51499 * g) - (0.10001 * b);
            return yuv;
        }

        /// <summary>
        /// Compares by Euclidean RGB distance against every entry except Transparent and Black. A
        /// colour with alpha 0 maps to Transparent, and an exact match returns at once. Black is
        /// returned when no other entry lies within 128. For pure black the closest other entry,
        /// DarkGreen, is about 188 away, so the result is Black.
        /// </summary>
        public static MSXColour NearestColour(Color c)
        {
            if (c.A == 0)
                return (MSXColour)MSXColour.MSX1Palette[MSXColour.ColourName.Transparent];
            var result = (MSXColour) MSXColour.MSX1Palette[MSXColour.ColourName.Black];
            var nearestDistance = (double)128;
            foreach (MSXColour msxColour in MSXColour.MSX1Palette.Values)
            {
                if (msxColour.Name != MSXColour.ColourName.Transparent && msxColour.Name != ColourName.Black)
                {
                    var powR = Math.Pow(Convert.ToDouble(msxColour.Red) - c.R, 2.0);
                    var powG = Math.Pow(Convert.ToDouble(msxColour.Green) - c.G, 2.0);
                    var distance = Math.Sqrt(Math.Pow(Convert.ToDouble(msxColour.Blue) - c.B, 2.0) + powG + powR);
 
                    if (distance == 0.0)
                        return msxColour;
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        result = msxColour;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With the YUV method, red (255, 0, 0) has U −0.147 and V 0.615, giving 0 + 2 = 2. With
        /// OrderedAssign the code counts 1-based up to the first equal entry, subtracts one and
        /// takes the remainder by 4, so a match at index 5 gives 1. With no match the count reaches
        /// the array length, the same as matching the last entry. An empty array returns 0.
        /// </summary>
        public static int TwoBitColour(Color c, ConversionMethod method, System.Drawing.Color[] srcPaletteEntries)
        {
            if (method == ConversionMethod.YUV)
            {
                var yuv = RGBtoYUV(c.R, c.G, c.B);
                return (yuv.U >= 0 ? 1 : 0) + (yuv.V >= 0 ? 2 : 0);
            }
            if (srcPaletteEntries.Length == 0)
            {
                return 0;
            }
            var result = 0;
            foreach (var srcPaletteEntry in srcPaletteEntries)
            {
                result ++;
                if (srcPaletteEntry == c)
                    break;
            }

            return (result - 1) % 4;
        }

        /// <summary>
        /// The MSX1 Colour
        /// </summary>
        public ColourName Name { get; set; }

        public short Red { get; set; }
        public Int16 Blue { get; set; }
        public Int16 Green { get; set; }

        /// <summary>
        /// The arguments come in red, green, blue order.
        /// </summary>
        public MSXColour(ColourName name, Int16 red, Int16 green, Int16 blue)
        {
            Name = name;
            this.Red = red;
            this.Blue = blue;
            this.Green = green;
        }

        /// <summary>
        /// The colour
        /// </summary>
        public Color Colour
        {
            // Alpha is 255 here, so even the Transparent entry yields opaque black.
            get => Color.FromArgb( Red, Green, Blue );
        }

        /// <summary>
        /// Dictionary (ColorName-> Colour) of  the MSX1 palette
        /// </summary>
        public static OrderedDictionary MSX1Palette { get; } =
            new OrderedDictionary
            {
                { ColourName.Transparent, new MSXColour(ColourName.Transparent, 0, 0, 0) },
                { ColourName.Black, new MSXColour(ColourName.Black, 0, 0, 0) },
                { ColourName.MediumGreen, new MSXColour(ColourName.MediumGreen, 33, 200, 66) },
                { ColourName.LightGreen, new MSXColour(ColourName.LightGreen, 94, 220, 120) },
                { ColourName.DarkBlue, new MSXColour(ColourName.DarkBlue, 84, 85, 237) },
                { ColourName.LightBlue, new MSXColour(ColourName.LightBlue, 125, 118, 252) },
                { ColourName.DarkRed, new MSXColour(ColourName.DarkRed, 212, 82, 77) },
                { ColourName.Cyan, new MSXColour(ColourName.Cyan, 66, 235, 245) },
                { ColourName.MediumRed, new MSXColour(ColourName.MediumRed, 252, 85, 84) },
                { ColourName.LightRed, new MSXColour(ColourName.LightRed, 255, 121, 120) },
                { ColourName.DarkYellow, new MSXColour(ColourName.DarkYellow, 212, 193, 84) },
                { ColourName.LightYellow, new MSXColour(ColourName.LightYellow, 230, 206, 128) },
                { ColourName.DarkGreen, new MSXColour(ColourName.DarkGreen, 33, 176, 59) },
                { ColourName.Magenta, new MSXColour(ColourName.Magenta, 201, 91, 186) },
                { ColourName.Gray, new MSXColour(ColourName.Gray, 204, 204, 204) },
                { ColourName.White, new MSXColour(ColourName.White, 255, 255, 255) }
            };


        /// <summary>
        /// Convert from the .NET Colour to the MSX Colour.
        /// If no exact match exists, return transparent.
        /// </summary>
        /// <param name="c">Colour</param>
        /// <returns>MSXColour</returns>
        public static MSXColour GetFromColor(Color c)
        {
            // Starts at position 1 to skip Transparent, whose RGB equals Black's.
            // OrderedDictionary's int indexer reads by position, which matches the enum value.
            // Because Colour always has alpha 255, an input with any other alpha finds no match.
            for (var i = 1; i < MSXColour.MSX1Palette.Values.Count; i++)
            {
                if ((( MSXColour ) MSXColour.MSX1Palette[ i ]).Colour == c)
                {
                    return (MSXColour)MSXColour.MSX1Palette[ i ];
                }
            }
            // Position 0 is Transparent.
            return (MSXColour) MSXColour.MSX1Palette[ 0 ];
        }
    }
}
