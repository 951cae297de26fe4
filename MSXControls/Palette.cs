/*
 * Draws every MSX1Palette entry as a square swatch in a two-wide grid, plus a double-width swatch
 * of the selected colour, and lets a left click pick an entry. Paint and MouseDown both derive the
 * unit from the control's dimensions. A click updates the selection before raising ColourClicked
 * with the old and new names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MSXControls
{
	public class Palette : Control
	{
		/// <summary>
		/// The colour shown in the swatch under the grid; it changes through SelectedColour or a
		/// click.
		/// </summary>
		private MSXColour.ColourName selectedColour;
		private IContainer components;

		public class ColourClickedEventArgs
		{
			public MSXColour.ColourName CurrentColourName { get; set; }
			public MSXColour.ColourName OldColourName { get; set; }
		}
		
		public delegate void ColourClickedDelegate(object sender, ColourClickedEventArgs e);

		/// <summary>
		/// Occurs when the palette is clicked
		/// </summary>
		protected event ColourClickedDelegate _colourClicked;
		
		/// <summary>
		/// Occurs when the palette is clicked
		/// </summary>
		public event ColourClickedDelegate ColourClicked
		{
	        // A handler is added only while none is attached, so a second subscriber is ignored.
	        add {
	            if (_colourClicked == null)
	                _colourClicked += value;
	        }
	        remove {
	            if (_colourClicked != null)
	                _colourClicked -= value;
	        }
		}

		public Palette()
		{
			InitializeComponent();
			selectedColour = MSXColour.ColourName.Black;
			
			// The minimum is taken from the size the control has right after InitializeComponent:
			// 8 by 4 units when wide, 2 by 10 units when tall.
			var size = Width > Height ? Width / 8 : Height / 10;
			if (Width > Height)
				MinimumSize = new Size(size * 8, size * 4);					
			else
				MinimumSize = new Size(size * 2, size * 10);
			DefaultMinimumSize.Equals(MinimumSize);				
		}

		public MSXColour.ColourName SelectedColour
		{
			get => selectedColour;
			set
			{
				// Only repaints; ColourClicked is not raised.
				selectedColour = value;
				Invalidate();
			}
		}

		private void Palette_Paint( object sender, PaintEventArgs e )
		{
			var left = 0;
			var top = 0;
			var size = Width > Height ? Width / 8 : Height / 10;
			foreach ( MSXColour msxColour in MSXColour.MSX1Palette.Values )
			{
				System.Drawing.Brush brush = msxColour.Name == MSXColour.ColourName.Transparent
					? new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(255,255,255,255))
					: new SolidBrush(msxColour.Colour);
				var pen = new Pen(Color.Black);
				e.Graphics.FillRectangle( brush, left, top, size, size );
				e.Graphics.DrawRectangle( pen, left, top, size, size );
				brush.Dispose();
				pen.Dispose();
				// In the tall layout, left toggles between 0 and the unit and top grows after
				// every second entry, so entry i sits at column i mod 2, row i / 2. After sixteen
				// entries top is 8 units, and the selected swatch goes 5 pixels below. In the wide
				// layout top toggles instead, giving two rows with entry i at column i / 2.
				if (Width > Height)
				{
					left += top == 0 ? 0 : size;
					top = top == 0 ? size : 0;
				}
				else
				{
					left = left == 0 ? size : 0;
					top += left == 0 ? size : 0;
				}
			}
			top += 5;
			var colour = ( MSXColour ) MSXColour.MSX1Palette[ selectedColour ];
			System.Drawing.Brush currentBrush = colour.Name == MSXColour.ColourName.Transparent
				? new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(255,255,255,255))
				: new SolidBrush( colour.Colour );
			var currentPen = new Pen(currentBrush);
			e.Graphics.FillRectangle(currentBrush, 0, top, size * 2, size );
			e.Graphics.DrawRectangle(currentPen, 0, top, size * 2, size );
			currentPen.Dispose();
			currentBrush.Dispose();
		}

		private void Palette_SizeChanged(object sender, EventArgs e)
		{
			if (Width < MinimumSize.Width)
				Width = MinimumSize.Width;
			if (Height < MinimumSize.Height)
				Height = MinimumSize.Height;
		}

		private void Palette_MouseDown( object sender, MouseEventArgs e )
		{
			if ( e.Clicks > 0 && e.Button == MouseButtons.Left )
			{
				var size = Width > Height ? Width / 8 : Height / 10;
				// The hit test assumes the two-column grid. With a unit of 10, a click at (15, 32)
				// gives row 3 and column 1, so position 3 × 2 + 1 = 7, which is Cyan; the int
				// index reads OrderedDictionary by position.
				if (e.X < size * 2 && e.Y < size * 8)
				{
					var colourName = ( ( MSXColour ) MSXColour.MSX1Palette[ e.Y / size * 2 + e.X / size ] ).Name;
                        
					var args = new ColourClickedEventArgs
					{
						OldColourName = selectedColour, 
						CurrentColourName = colourName,
					};
					// The field is set before the event fires, so handlers reading SelectedColour
					// get the new colour.
					selectedColour = colourName;
					_colourClicked?.Invoke(this, args);
					Invalidate();
				}
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Palette
			// 
			this.SizeChanged += new System.EventHandler( this.Palette_SizeChanged );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.Palette_Paint );
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.Palette_MouseDown );
			this.ResumeLayout( false );
		}

		#endregion
	}
}
