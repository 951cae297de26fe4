/*
 * Draws a horizontal or vertical strip of numbered colour swatches from ColourList and lets the
 * user pick or replace one. Which layout is used depends on whether the control is wider than it
 * is tall. Paint, MouseDown and MouseDoubleClick each recompute the same cell geometry, so hits
 * land on what was drawn. A single click records LastClicked and raises ColourClicked. A double
 * click opens the SelectColour dialog, writes the chosen colour into ColourList, raises
 * ColourChanged and keeps the dialog's last location. SelectedColour reads and writes the entry at
 * LastClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MSXControls
{
    public class ColourSelection : UserControl
    {
        /// <summary>
        /// Owns toolTip1 through the container, which Dispose releases.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip1;

        /// <summary>
        /// Set from the SelectColour dialog's WindowLocation after every double-click edit, whether
        /// the dialog was accepted or cancelled; nothing in this control reads it back.
        /// </summary>
        public System.Drawing.Point ColourSelectionWindowLocation { get; set; }

        /// <summary>
        /// Index is the entry's position in ColourList. OldColourName is filled only on the
        /// double-click path, so click events carry the enum default for it.
        /// </summary>
        public class ColourClickedEventArgs
        {
            public int Index { get; set; }
            public MSXColour.ColourName CurrentColourName { get; set; }
            public MSXColour.ColourName OldColourName { get; set; }
        }

        public delegate void ColourClickedDelegate(object sender, ColourClickedEventArgs e);

        /// <summary>
        /// Occurs when the colour is clicked
        /// </summary>
        protected event ColourClickedDelegate _colourClicked;
        
        /// <summary>
        /// Occurs when the colour is clicked
        /// </summary>
        public event ColourClickedDelegate ColourClicked
        {
            // A handler is added only while none is attached, so at most one subscriber is held
            // and later add calls are ignored until it is removed.
            add
            {
                if (_colourClicked == null)
                {
                    _colourClicked += value;
                }
            }
            remove
            {
                if (_colourClicked != null)
                {
                    _colourClicked -= value;
                }
            }
        }
        
        public delegate void ColourChangedDelegate(object sender, ColourClickedEventArgs e);

        /// <summary>
        /// Occurs when a colour is changed
        /// </summary>
        protected event ColourChangedDelegate _colourChanged;
        
        /// <summary>
        /// Occurs when a colour is changed
        /// </summary>
        public event ColourChangedDelegate ColourChanged
        {
            // Same single-subscriber rule as ColourClicked.
            add
            {
                if (_colourChanged == null)
                {
                    _colourChanged += value;
                }
            }
            remove
            {
                if (_colourChanged != null)
                {
                    _colourChanged -= value;
                }
            }
        }

        /// <summary>
        /// The colours in display order; the number drawn beside each swatch is its list position
        /// plus one.
        /// </summary>
        public List<MSXColour.ColourName> ColourList { get; } = new List<MSXColour.ColourName>();

        /// <summary>
        /// The list starts with one Black entry so SelectedColour has something to index;
        /// CalculateSize then sets the minimum size for one entry.
        /// </summary>
        public ColourSelection()
        {
            InitializeComponent();
            ColourList.Add(MSXColour.ColourName.Black);
            LastClicked = 0;
            CalculateSize();
        }

        public MSXColour.ColourName SelectedColour
        {
            // Clamps LastClicked to the last entry, because removing entries can leave it past the
            // end: with three entries and LastClicked 5 the getter reads index 2. On an empty list
            // the index becomes -1 and the List indexer throws.
            get => ColourList[LastClicked < ColourList.Count ? LastClicked : ColourList.Count - 1];
            set
            {
                ColourList[LastClicked < ColourList.Count ? LastClicked : ColourList.Count - 1] = value;
                Invalidate();
            }
        }

        public int LastClicked { get; private set; }

        /// <summary>
        /// Removes the last entry only if there is one. LastClicked is left unchanged, and the
        /// clamping in SelectedColour covers the gap. MinimumSize is not recalculated here.
        /// </summary>
        public void DecreaseColourCount()
        {
            if (ColourList.Count > 0)
            {
                ColourList.RemoveAt(ColourList.Count - 1);
            }
            Invalidate();
        }

        public void AddColour(MSXColour.ColourName colour)
        {
            ColourList.Add(colour);
            Invalidate();
        }

        /// <summary>
        /// The minimum leaves room for one more entry than the list holds: with two entries it is
        /// 48 by 10 for a wide control and 24 by 30 for a tall one.
        /// </summary>
        private void CalculateSize()
        {
            if (Width > Height)
                MinimumSize = new Size(16 * (ColourList.Count + 1), 10);
            else
                MinimumSize = new Size(24, 10 * (ColourList.Count + 1));
            DefaultMinimumSize.Equals(MinimumSize);
        }

        /// <summary>
        /// Pads the list with copies of colour until index exists, then writes it. With one entry,
        /// SetColour(3, White) appends three Whites and overwrites the last of them. A negative
        /// index skips the loop and the indexer throws.
        /// </summary>
        public void SetColour(int index, MSXColour.ColourName colour)
        {
            while (index >= ColourList.Count)
                ColourList.Add(colour);
            ColourList[index] = colour;
            CalculateSize();
            Invalidate();
        }
        /// <summary>
        /// Setting Width or Height here raises SizeChanged again, but the second pass finds the
        /// size at the minimum and does nothing more.
        /// </summary>
        private void ColourSelection_SizeChanged(object sender, EventArgs e)
        {
            if (Width < MinimumSize.Width)
                Width = MinimumSize.Width;
            if (Height < MinimumSize.Height)
                Height = MinimumSize.Height;
        }

        private void ColourSelection_Paint(object sender, PaintEventArgs e)
        {
            var left = 0;
            var top = 0;
            var index = 0;
            // The unit is an eighth of the width for a wide strip or a tenth of the height for a
            // tall one. MouseDown and MouseDoubleClick use the same formula; if they differ, hits
            // fall off the swatches.
            var size = Width > Height ? Width / 8 : Height / 10;
            using (var f = new Font("Arial", 10, FontStyle.Bold))
            {
                System.Drawing.Brush b = new SolidBrush(Color.Black);
                foreach (var colourName in ColourList)
                {
                    // The label sits in a one-unit cell to the left of its swatch.
                    e.Graphics.DrawString((index + 1).ToString(), f, b, left, top);
                    left += size;
                    var colour = (MSXColour) MSXColour.MSX1Palette[colourName];
                    // Transparent has no visible RGB, so it is shown as a sparse black hatch on
                    // white.
                    System.Drawing.Brush brush = colour.Name == MSXColour.ColourName.Transparent
                        ? new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(255, 255, 255, 255))
                        : new SolidBrush(colour.Colour);
                    var pen = new Pen(brush);
                    e.Graphics.FillRectangle(brush, left, top, size * 2, size);
                    e.Graphics.DrawRectangle(pen, left, top, size * 2, size);
                    pen.Dispose();
                    brush.Dispose();
                    // The DashDot outline marks the entry at LastClicked.
                    if (index == LastClicked)
                    {
                        var p = new Pen(Color.BlanchedAlmond, 1) { DashStyle = DashStyle.DashDot };
                        e.Graphics.DrawRectangle(p, left, top, size * 2, size);
                        p.Dispose();
                    }

                    // In a wide strip each entry spans four units: label, two-unit swatch and a
                    // one-unit gap. At width 160 the unit is 20, so entry 1's swatch covers x 20
                    // to 60 and entry 2's label starts at 80. In a tall strip each entry starts a
                    // new row two units high.
                    if (Width > Height)
                        left += size * 3;
                    else
                    {
                        left = 0;
                        top += (size * 2);
                    }
                    index++;
                }
                b.Dispose();
            }
        }

        /// <summary>
        /// Walks the entries with the Paint geometry. Only the swatch rectangle counts as a hit,
        /// not the number cell, and the first hit ends the walk.
        /// </summary>
        private void ColourSelection_MouseDown(object sender, MouseEventArgs e)
        {
            var left = 0;
            var top = 0;
            var index = 0;
            var size = Width > Height ? Width / 8 : Height / 10;
            foreach (var colourName in ColourList)
            {
                left += size;
                var rectangle = new Rectangle(left, top, size * 2, size);
                if (rectangle.Contains(e.Location))
                {
                    var colour = (MSXColour)MSXColour.MSX1Palette[colourName];
                    ColourList[ColourList.IndexOf(colourName)] = colour.Name;
                    // LastClicked drives the highlight in Paint and picks the entry that
                    // SelectedColour reads and writes.
                    LastClicked = index;
                    Invalidate();
                    var args = new ColourClickedEventArgs
                    {
                        Index = index,
                        CurrentColourName = colour.Name
                    };
                    // The event carries the position and colour of the clicked entry.
                    _colourClicked?.Invoke(this, args);
                    return;
                }
                if (Width > Height)
                    left += (size * 3);
                else
                {
                    left = 0;
                    top += (size * 2);
                }
                index++;
            }
        }

        /// <summary>
        /// In WinForms a double click is preceded by MouseDown, so by the time this runs
        /// LastClicked usually already points at the same entry.
        /// </summary>
        private void ColourSelection_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int left = 0;
            int top = 0;
            int index = 0;
            var size = Width > Height ? Width / 8 : Height / 10;
            foreach (var colourName in ColourList)
            {
                left += size;
                var rectangle = new Rectangle(left, top, size * 2, size);

                if (rectangle.Contains(e.Location))
                {
                    // The dialog opens on the entry's current colour and is disposed when the
                    // using block ends.
                    using (var selectColour = new SelectColour(((MSXColour)MSXColour.MSX1Palette[colourName]).Name))
                    {
                        if (selectColour.ShowDialog() == DialogResult.OK)
                        {
                            var args = new ColourClickedEventArgs {
                                Index = index
                            };
                            LastClicked = index;
                            args.OldColourName = ColourList[index];
                            if (ColourList.Count > 1)
                            {
                                // If the edited entry is one of the first two and matched its
                                // neighbour, OldColourName is replaced by the new colour. With
                                // [Black, Black], choosing White for entry 0 reports White as both
                                // the old and the current colour.
                                if (index == 0 && args.OldColourName == ColourList[index + 1] ||
                                    index == 1 && args.OldColourName == ColourList[index - 1])
                                {
                                    args.OldColourName = selectColour.SelectedColour;
                                }
                            }
                                
                            args.CurrentColourName = selectColour.SelectedColour;
                            ColourList[index] = selectColour.SelectedColour;
                            Invalidate();
                            _colourChanged?.Invoke(this, args);
                        }
                        // Copied whether or not OK was pressed, so the dialog's last position is
                        // kept on cancel as well.
                        ColourSelectionWindowLocation = selectColour.WindowLocation;
                    }
                    return;
                }
                if (Width > Height)
                    left += (size * 3);
                else
                {
                    left = 0;
                    top += (size * 2);
                }
                index++;
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>   
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.SuspendLayout();
            // 
            // ColourSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ColourSelection";
            this.toolTip1.SetToolTip( this, "Click a colour square to select that colour as the current draw colour.\r\nDouble" +
                    " click a colour square to select a new colour." );
            this.SizeChanged += new System.EventHandler( this.ColourSelection_SizeChanged );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.ColourSelection_Paint );
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.ColourSelection_MouseDoubleClick );
            this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.ColourSelection_MouseDown );
            this.ResumeLayout( false );

        }
    }
}
