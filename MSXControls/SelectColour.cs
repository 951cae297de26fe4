/*
 * A fixed tool window that shows a Palette and returns OK or Cancel; SelectedColour exposes the
 * palette's choice. A click on the palette accepts the dialog at once, as Select does. The window
 * is moved into its screen's working area on load, and WindowLocation tracks its position for the
 * caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MSXControls
{
	public class SelectColour : Form
	{
		private IContainer components;

		#region Private Fields
		private Palette pMSX;
		private Button bSelect;
		private Button bCancel;
		#endregion Private Fields

		/// <summary>
		/// Palette sets its selection before raising ColourClicked, so this already holds the
		/// clicked colour when the dialog closes.
		/// </summary>
		public MSXColour.ColourName SelectedColour => pMSX.SelectedColour;

        public System.Drawing.Point WindowLocation { get; set; }

        public SelectColour(MSXColour.ColourName currentColour)
		{
			InitializeComponent();
			pMSX.SelectedColour = currentColour;
			pMSX.ColourClicked += PMSX_ColourClicked;
		}

		/// <summary>
		/// DoEvents processes pending window messages before Close.
		/// </summary>
		private void PMSX_ColourClicked(object sender, Palette.ColourClickedEventArgs e)
		{
			DialogResult = DialogResult.OK;
			System.Windows.Forms.Application.DoEvents();
			Close();
		}
		private void bSelect_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

        /// <summary>
        /// Moves the form back into its screen's working area when it does not fit.
        /// </summary>
        private void SelectColour_Load(object sender, EventArgs e)
        {
            ScreenOperations.IsWindowOnAnyScreen(this, (Int16)Width, (Int16)Height, true);
        }

        /// <summary>
        /// Together with the Move handler, this keeps WindowLocation current until the form closes.
        /// </summary>
        private void SelectColour_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowLocation = Location;
        }

        private void SelectColour_Move(object sender, EventArgs e)
        {
            WindowLocation = Location;
        }

        private void SelectColour_Shown(object sender, EventArgs e)
        {
            ScreenOperations.IsWindowOnAnyScreen(this, (Int16)Width, (Int16)Height, true);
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
			this.pMSX = new MSXControls.Palette();
			this.bSelect = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pMSX
			// 
			this.pMSX.Location = new System.Drawing.Point( 5, 5 );
			this.pMSX.Margin = new System.Windows.Forms.Padding( 3,4,3,4);
			this.pMSX.Name = "pMSX";
			this.pMSX.SelectedColour = MSXControls.MSXColour.ColourName.Black;
			this.pMSX.Size = new System.Drawing.Size( 83, 336 );
			this.pMSX.TabIndex = 0;
			this.pMSX.Text = "palette1";
			// 
			// bSelect
			// 
			this.bSelect.Location = new System.Drawing.Point( 99, 5 );
			this.bSelect.Margin = new System.Windows.Forms.Padding( 3,4,3,4);
			this.bSelect.Name = "bSelect";
			this.bSelect.Size = new System.Drawing.Size( 99, 28 );
			this.bSelect.TabIndex = 1;
			this.bSelect.Text = "Select";
			this.bSelect.UseVisualStyleBackColor = true;
			this.bSelect.Click += new System.EventHandler( this.bSelect_Click );
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point( 99, 42 );
			this.bCancel.Margin = new System.Windows.Forms.Padding( 3,4,3,4);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size( 99, 28 );
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler( this.bCancel_Click );
			// 
			// SelectColour
			// 
			this.AcceptButton = this.bSelect;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size( 206, 321 );
			this.Controls.Add( this.bCancel );
			this.Controls.Add( this.bSelect );
			this.Controls.Add( this.pMSX );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Margin = new System.Windows.Forms.Padding( 3,4,3,4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectColour";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Colour";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.SelectColour_FormClosing );
			this.Load += new System.EventHandler( this.SelectColour_Load );
			this.Move += new System.EventHandler( this.SelectColour_Move );
			this.ResumeLayout( false );

		}
		#endregion
	}
}
