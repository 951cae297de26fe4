/*
 * Converts a bitmap into one index per pixel into the fixed 16-entry colors palette, stored row by
 * row in Source. Mode None picks each pixel's nearest entry by summed absolute RGB difference.
 * Modes Normal and Dither limit each horizontal run of 8 pixels to one pair of palette colours,
 * chosen by summed CIEDE2000 distance from CompareColors through Rgb2lab; Dither can also
 * checkerboard the pair where their average fits better. GetBitmap paints Source back and works
 * only after ImportBitmap.
 */
using System;
using System.Drawing;
using System.Text;

namespace MSXData
{
	public class ImportImage
	{
		public class ColourCount
		{
			public Color Color { get; set; }
			public int Count { get; set; }
			public ColourCount()
			{
			}
		}

		public enum PhotoTypeEnum
		{
			None,
			Normal,
			Dither
		}

		/// <summary>
		/// Weights of the lightness, chroma and hue terms in deltaE; at 1.0 each term is divided
		/// only by its S factor.
		/// </summary>
		private static double k_L = 1.0;
		private static double k_C = 1.0;
		private static double k_H = 1.0;

		/// <summary>
		/// Serves as 25^7 in the C^7 / (C^7 + 25^7) ratio inside both G and R_C.
		/// </summary>
		private static double pow25To7 = 6103515625.0; /* Math.Pow(25, 7) */
		private static double deg360InRad = deg2Rad(360.0);
		private static double deg180InRad = deg2Rad(180.0);

		int size_x, size_y;

		public Bitmap RawImage { get; set; }
		/// <summary>
		/// Row-major palette indices, pixel (x, y) at y * size_x + x, each 0 to 15.
		/// </summary>
		public short[] Source { get; set; }
		/// <summary>
		/// ColorMap and RawOutput get one entry per 8-pixel run; GetBitmap tests RawOutput only for
		/// null, as proof that ImportBitmap ran.
		/// </summary>
		private short[] ColorMap { get; set; }
		private short[] RawOutput { get; set; }
		public PhotoTypeEnum PhotoType { get; set; }

		private struct LAB
		{
			public double a;
			public double b;
			public double l;
		}

		/// <summary>
		/// Linearises sRGB channels, maps them to XYZ, scales by the D65 white point and applies
		/// the Lab curve. White (255,255,255) gives Y 1.0, fy 1 and L 100 with a and b near 0.
		/// </summary>
		private LAB Rgb2lab(Color c)
		{

			double r, g, b, X, Y, Z, fx, fy, fz, xr, yr, zr;
			double eps = 0.008856;
			double k = 7.787;

			double Xr = 0.95047;  // reference white D65
			double Yr = 1.0;
			double Zr = 1.08883;  // reference white D65

			// RGB to XYZ
			r = c.R / 255.0; //R 0..1
			g = c.G / 255.0; //G 0..1
			b = c.B / 255.0; //B 0..1

			// assuming sRGB (D65)
			r = r <= 0.04045 ? r / 12.92 : Math.Pow((r + 0.055) / 1.055, 2.4);

			g = g <= 0.04045 ? g / 12.92 : Math.Pow((g + 0.055) / 1.055, 2.4);

			b = b <= 0.04045 ? b / 12.92 : Math.Pow((b + 0.055) / 1.055, 2.4);

			X = 0.4124 * r + 0.3576 * g + 0.1805 * b;
			Y = 0.2126 * r + 0.7152 * g + 0.0722 * b;
			Z = 0.0193 * r + 0.1192 * g + 0.9505 * b;

			// XYZ to Lab
			xr = X / Xr;
			yr = Y / Yr;
			zr = Z / Zr;

			// Below eps a straight line replaces the cube root; at 0 it yields 16/116, which makes
			// L exactly 0 for black.
			fx = xr > eps ? Math.Pow(xr, 1.0 / 3.0) : k * xr + 16.0 / 116.0;
			fy = yr > eps ? Math.Pow(yr, 1.0 / 3.0) : k * yr + 16.0 / 116.0;
			fz = zr > eps ? Math.Pow(zr, 1.0 / 3.0) : k * zr + 16.0 / 116.0;

			LAB lab = new LAB();
			lab.l = 116.0f * fy - 16.0f;
			lab.a = 500.0f * (fx - fy);
			lab.b = 200.0f * (fy - fz);
			return lab;
		}

		/// <summary>
		/// Distance between two colours, 0 when they are equal and larger for more different
		/// colours.
		/// </summary>
		double CompareColors(Color a, Color b)
		{
			LAB lab1 = Rgb2lab(a);
			LAB lab2 = Rgb2lab(b);
			return CIEDE2000(lab1, lab2);
		}


		/**
	 * Convenience method.
	 *
	 * @param x
	 * @return {@code x*x}
	 */
		private static double sqr(double x)
		{
			return x * x;
		}
		/**
		 * Convenience method that converts degrees to radians.
		 *
		 * @param deg Angle in degrees.
		 * @return {@code deg} in radians.
		 */
		private static double deg2Rad(double deg)
		{
			return (deg * Math.PI / 180.0);
		}

		/**
		 * Convenience method that converts radians to degrees.
		 *
		 * @param rad Angle in radians.
		 * @return {@code rad} in degrees.
		 */
		private static double rad2Deg(double rad)
		{
			return (180.0 / Math.PI) * rad;//rad * 180.0 / pi = rad * (180.0 / pi)
		}

		/// <summary>
		/// All angles are in radians; hues are brought into 0..2pi before they are differenced or
		/// averaged.
		/// </summary>
		private double CIEDE2000(LAB lab1, LAB lab2)
		{
			// Compute Cab for both colors
			double C1 = Math.Sqrt(lab1.a * lab1.a + lab1.b * lab1.b);
			double C2 = Math.Sqrt(lab2.a * lab2.a + lab2.b * lab2.b);

			// Compute Cab_ave.
			double Cab_ave = (C1 + C2) / 2.0;

			// Compute G factor.
			double G = 0.5 * (1.0 - Math.Sqrt(Math.Pow(Cab_ave, 7.0) / (Math.Pow(Cab_ave, 7.0) + pow25To7)));

			// Compute a'
			double a1_ = (1.0 + G) * lab1.a;
			double a2_ = (1.0 + G) * lab2.a;

			// Compute C'
			double C1_ = Math.Sqrt(a1_ * a1_ + lab1.b * lab1.b);
			double C2_ = Math.Sqrt(a2_ * a2_ + lab2.b * lab2.b);

			// Compute h'1
			double h1_;
			// A colour with no chroma has no hue, so 0 is used.
			if (lab1.b == 0.0 && a1_ == 0.0)
				h1_ = 0.0;
			else
			{
				h1_ = Math.Atan2(lab1.b, a1_);

				// Convert h1_ to [0,2pi]
				if (h1_ < 0.0)
					h1_ += deg360InRad;
			}

			// Compute h'2
			double h2_;
			if (lab2.b == 0.0 && a2_ == 0.0)
				h2_ = 0.0;
			else
			{
				h2_ = Math.Atan2(lab2.b, a2_);

				// Convert h2_ to [0,2pi]
				if (h2_ < 0.0)
					h2_ += deg360InRad;
			}

			// Compute deltaL'
			double delta_L_ = lab2.l - lab1.l;

			// Compute deltaC'
			double delta_C_ = C2_ - C1_;

			// Compute deltah'
			double delta_h_;
			double C1_C2_ = C1_ * C2_;
			// Hue difference is dropped when either colour has no chroma, otherwise wrapped into
			// -pi..pi so the shorter way round the circle counts.
			if (C1_C2_ == 0.0)
				delta_h_ = 0.0;
			else
			{
				delta_h_ = h2_ - h1_;
				if (delta_h_ < -deg180InRad)
					delta_h_ += deg360InRad;
				else if (delta_h_ > deg180InRad)
					delta_h_ -= deg360InRad;
			}

			// Compute deltaH'
			double delta_H_ = 2.0 * Math.Sqrt(C1_C2_) * Math.Sin(delta_h_ / 2.0);

			// Compute CIEDE2000 components

			// Compute L'_ave
			double L_ave_ = (lab1.l + lab2.l) / 2.0;

			// Compute C'_ave.
			double C_ave_ = (C1_ + C2_) / 2.0;

			// Compute h'_ave
			double h_ave_, h_sum_ = h1_ + h2_;
			// If either chroma is 0 its hue is 0, so the sum is the other hue. Otherwise the mean
			// goes the short way round: hues 350 and 10 degrees differ by 340, their sum 360 is
			// not below 360, so the average is (360 - 360) / 2 = 0.
			if (C1_ * C2_ == 0.0)
				h_ave_ = h_sum_;
			else if (Math.Abs(h1_ - h2_) <= deg180InRad)
				h_ave_ = h_sum_ / 2.0;
			else if (h_sum_ < deg360InRad)
				h_ave_ = (h_sum_ + deg360InRad) / 2.0;
			else
				h_ave_ = (h_sum_ - deg360InRad) / 2.0;

			// Compute T
			double T = 1.0
				- 0.17 * Math.Cos(h_ave_ - deg2Rad(30.0))
				+ 0.24 * Math.Cos(2 * h_ave_)
				+ 0.32 * Math.Cos(3 * h_ave_ + deg2Rad(6.0))
				- 0.20 * Math.Cos(4 * h_ave_ - deg2Rad(63.0));

			// Compute delta_theta
			double delta_theta = deg2Rad(30.0) * Math.Exp(-Math.Pow((h_ave_ - deg2Rad(275.0)) / (deg2Rad(25.0)), 2.0));

			// Compute R_C
			double R_C = 2.0 * Math.Sqrt(Math.Pow(C_ave_, 7.0) / (Math.Pow(C_ave_, 7.0) + pow25To7));

			// Compute R_T
			double R_T = -Math.Sin(2 * delta_theta) * R_C;

			// Compute S_L
			double S_L = 1.0 + ((0.015 * Math.Pow(L_ave_ - 50.0, 2.0)) / Math.Sqrt(20 + Math.Pow(L_ave_ - 50.0, 2.0)));

			// Compute S_C
			double S_C = 1 + 0.045 * C_ave_;

			// Compute S_H
			double S_H = 1 + 0.015 * C_ave_ * T;

			// Compute deltaE
			double deltaE = Math.Sqrt(
				Math.Pow(delta_L_ / (k_L * S_L), 2.0) +
				Math.Pow(delta_C_ / (k_C * S_C), 2.0) +
				Math.Pow(delta_H_ / (k_H * S_H), 2.0) +
				R_T * (delta_C_ / (k_C * S_C)) * (delta_H_ / (k_H * S_H))
			);
			// delta_theta peaks at an average hue of 275 degrees and falls off over about 25
			// degrees, so the R_T cross term matters only near that hue.
			return deltaE;
		}

		/// <summary>
		/// Fixed 16-entry palette; every index stored in Source refers to this array.
		/// </summary>
		public static readonly Color[] colors =
		{
			Color.FromArgb(64,64,64),
			Color.FromArgb(0,0,0),
			Color.FromArgb(62,184,73),
			Color.FromArgb(116,208,125),
			Color.FromArgb(89,85,224),
			Color.FromArgb(128,118,241),
			Color.FromArgb(185,94,81),
			Color.FromArgb(101,219,239),
			Color.FromArgb(219,101,89),
			Color.FromArgb(255,137,125),
			Color.FromArgb(204,195,94),
			Color.FromArgb(222,208,135),
			Color.FromArgb(58,162,65),
			Color.FromArgb(183,102,181),
			Color.FromArgb(204,204,204),
			Color.FromArgb(255,255,255)
		};

		/// <summary>
		/// Nearest entry by Manhattan RGB distance; strict &lt; keeps the lowest index on ties, and
		/// the start value 100000 exceeds the largest possible distance 765. Black (0,0,0) returns
		/// 1, at distance 0.
		/// </summary>
		public static short GetColorIndex(Color color)
		{
			short i = 0;
			int fitness = 100000;
			for (short c = 0; c < 16; c++)
			{
				int tmp_fit = Math.Abs(color.R - colors[c].R) + Math.Abs(color.G - colors[c].G) + Math.Abs(color.B - colors[c].B);
				if (tmp_fit < fitness)
				{
					fitness = tmp_fit;
					i = c;
				}
			}
			return i;
		}

		/// <summary>
		/// Checks the size, allocates buffers and fills Source for the chosen mode; the returned
		/// StringBuilder is always empty.
		/// </summary>
		public StringBuilder ImportBitmap(Bitmap bm, PhotoTypeEnum photoType)
		{
			RawImage = bm;
			PhotoType = photoType;
			size_x = bm.Width;
			size_y = bm.Height;
			// Both sides must be multiples of 8, since Normal and Dither read 8 pixels at each x
			// step.
			if ((size_x & 0x07) != 0)
				throw new Exception(string.Format("The input file doesn't measure a multiple of 8 in X size (it's {0} pixels)", size_x));
			if ((size_y & 0x07) != 0)
				throw new Exception(string.Format("The input file doesn't measure a multiple of 8 in Y size (it's {0} pixels)", size_y));
			Source = new short[size_y * size_x];
			ColorMap = new short[(size_x * size_y) / 8];
			RawOutput = new short[(size_x * size_y) / 8];
			{

				double f, g, h;
				for (int y = 0; y < size_y; y++)
				{
					switch (photoType)
					{
						case PhotoTypeEnum.None:
							{
								for (int x = 0; x < size_x; x++)
								{
									short bestcolorindex = 0;
									int fitness = 100000;
									Color vcolor = bm.GetPixel(x, y);
									for (short i = 0; i < 16; i++)
									{
										int tmp_fit = Math.Abs(vcolor.R - colors[i].R) + Math.Abs(vcolor.G - colors[i].G) + Math.Abs(vcolor.B - colors[i].B);
										if (tmp_fit < fitness)
										{
											fitness = tmp_fit;
											bestcolorindex = i;
										}
									}
									Source[(y * size_x) + x] = bestcolorindex;
								}
							}
							break;
						case PhotoTypeEnum.Normal:
						case PhotoTypeEnum.Dither:
							{
								for (int x = 0; x < size_x; x += 8)
								{
									int best = 0;
									int doble = 0;
									double fitness = 1e+38;
									Color[] myphoto = new Color[8];
									for (int i = 0; i < 8; i++) myphoto[i] = (bm.GetPixel(x + i, y));
									// Tries each pair i1 < i2 from 1 to 15, 105 pairs, so entry 0
									// is never chosen in these modes; each pair costs 16
									// CompareColors calls per run, more when dithering.
									for (short i1 = 1; i1 < 16; i1++)
									{
										for (short i2 = 1; i2 < 16; i2++)
										{
											if ((i2 <= i1) || (16 <= i2))
												continue;
											double tmp_fit = 0.0;
											int dither = 0;
											// A pair's fit is the sum over the 8 pixels of the
											// distance to whichever candidate colour is closest.
											for (int i = 0; i < 8; i++)
											{
												h = CompareColors(myphoto[i], colors[i1]);
												f = CompareColors(myphoto[i], colors[i2]);
												if (photoType == PhotoTypeEnum.Dither)
												{
													h = (h < f) ? h : f;
													// Pairs within RGB distance 96 also offer their
													// midpoint: entries 2 (62,184,73) and 12 (58,162,65)
													// are sqrt(16 + 484 + 64), about 23.7, apart, so
													// (60,173,69) also competes.
													f = Math.Sqrt(sqr(colors[i2].B - colors[i1].B) + sqr(colors[i2].R - colors[i1].R) + sqr(colors[i2].G - colors[i1].G));
													if (f < 96)
													{
														Color c = Color.FromArgb((colors[i2].R + colors[i1].R) / 2, (colors[i2].G + colors[i1].G) / 2, (colors[i2].B + colors[i1].B) / 2);
														f = (CompareColors(myphoto[i], c));
														h = (h < f) ? h : f;
														dither = 1;
													}
													tmp_fit += h;
												}
												else
												{
													tmp_fit += (h < f) ? h : f;
												}
											}
											if (tmp_fit < fitness)
											{
												// Packs the pair as two nibbles: entries 2 and 12
												// give 0x2C, which a1 and a2 split apart below.
												best = (i1 << 4) | i2;
												fitness = tmp_fit;
												doble = dither;
											}
										}
									}
									short a1 = (short)((best >> 4) & 0x0f);
									short a2 = (short)((best >> 0) & 0x0f);
									for (int i = 0; i < 8; i++)
									{
										h = CompareColors(myphoto[i], colors[a1]);
										f = CompareColors(myphoto[i], colors[a2]);
										if (doble > 0)
										{
											Color c = Color.FromArgb((colors[a2].R + colors[a1].R) / 2, (colors[a2].G + colors[a1].G) / 2, (colors[a2].B + colors[a1].B) / 2);
											g = CompareColors(myphoto[i], c);
											if ((g < h) && (g < f))
											{
												// Where the midpoint is closest the pixel alternates
												// by parity of y XOR x, forming a checkerboard: y 0
												// and x 1 give a1, y 0 and x 0 give a2.
												Source[(y * size_x) + x + i] = (((y ^ (x + i)) & 0x01) != 0) ? a1 : a2; // use the dither col.
											}
											else
											{
												Source[(y * size_x) + x + i] = (h < f) ? a1 : a2;
											}
										}
										else
										{
											Source[(y * size_x) + x + i] = (h < f) ? a1 : a2;
										}
									}
								}
							}
							break;
					}
				}
			}
			return new StringBuilder("");
		}




		public Bitmap GetBitmap()
		{
			if (RawOutput == null)
			{
				throw new Exception("No image has been imported!");
			}
			Bitmap b = new Bitmap(size_x, size_y);
			Graphics g = Graphics.FromImage(b);
			for (int j = 0; j < size_y; j++)
			{
				for (int i = 0; i < size_x; i++)
				{
					Brush brush = new SolidBrush(colors[Source[j * size_x + i] & 0xf]);
					// Each 8-by-1 rectangle is overdrawn from its second column on by the next
					// pixels drawn to its right, so the visible result is one palette pixel per
					// Source entry.
					g.FillRectangle(brush, i, j, 8, 1);
					brush.Dispose();
				}
			}
			g.Dispose();
			return b;
		}
	}
}
