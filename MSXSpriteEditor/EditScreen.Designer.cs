namespace MSXSpriteEditor
{
    partial class EditScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbScreen = new System.Windows.Forms.PictureBox();
            this.pbZoom = new System.Windows.Forms.PictureBox();
            this.cbDisplayScreenLayoutGrid = new System.Windows.Forms.CheckBox();
            this.bImportImage = new System.Windows.Forms.Button();
            this.palPaletteForeground = new MSXControls.Palette();
            this.bSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.palPaletteBackground = new MSXControls.Palette();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // pbScreen
            // 
            this.pbScreen.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pbScreen.Location = new System.Drawing.Point(67, 11);
            this.pbScreen.Margin = new System.Windows.Forms.Padding(2);
            this.pbScreen.Name = "pbScreen";
            this.pbScreen.Size = new System.Drawing.Size(512, 406);
            this.pbScreen.TabIndex = 54;
            this.pbScreen.TabStop = false;
            this.pbScreen.Paint += new System.Windows.Forms.PaintEventHandler(this.pbScreen_Paint);
            this.pbScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbScreen_MouseDown);
            this.pbScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbScreen_MouseMove);
            this.pbScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbScreen_MouseUp);
            // 
            // pbZoom
            // 
            this.pbZoom.Location = new System.Drawing.Point(654, 11);
            this.pbZoom.Name = "pbZoom";
            this.pbZoom.Size = new System.Drawing.Size(150, 150);
            this.pbZoom.TabIndex = 56;
            this.pbZoom.TabStop = false;
            this.pbZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.pbZoom_Paint);
            // 
            // cbDisplayScreenLayoutGrid
            // 
            this.cbDisplayScreenLayoutGrid.AutoSize = true;
            this.cbDisplayScreenLayoutGrid.Location = new System.Drawing.Point(65, 422);
            this.cbDisplayScreenLayoutGrid.Name = "cbDisplayScreenLayoutGrid";
            this.cbDisplayScreenLayoutGrid.Size = new System.Drawing.Size(149, 17);
            this.cbDisplayScreenLayoutGrid.TabIndex = 57;
            this.cbDisplayScreenLayoutGrid.Text = "Display grid lines over tiles";
            this.cbDisplayScreenLayoutGrid.UseVisualStyleBackColor = true;
            this.cbDisplayScreenLayoutGrid.CheckedChanged += new System.EventHandler(this.cbDisplayScreenLayoutGrid_CheckedChanged);
            // 
            // bImportImage
            // 
            this.bImportImage.Location = new System.Drawing.Point(654, 167);
            this.bImportImage.Name = "bImportImage";
            this.bImportImage.Size = new System.Drawing.Size(150, 23);
            this.bImportImage.TabIndex = 58;
            this.bImportImage.Text = "Import Image";
            this.bImportImage.UseVisualStyleBackColor = true;
            this.bImportImage.Click += new System.EventHandler(this.bImportImage_Click);
            // 
            // palPaletteForeground
            // 
            this.palPaletteForeground.Location = new System.Drawing.Point(7, 35);
            this.palPaletteForeground.Name = "palPaletteForeground";
            this.palPaletteForeground.SelectedColour = MSXControls.MSXColour.ColourName.Black;
            this.palPaletteForeground.Size = new System.Drawing.Size(56, 260);
            this.palPaletteForeground.TabIndex = 55;
            this.palPaletteForeground.Text = "palette1";
            // 
            // bSave
            // 
            this.bSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bSave.Location = new System.Drawing.Point(654, 418);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(150, 23);
            this.bSave.TabIndex = 59;
            this.bSave.Text = "Close";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 60;
            this.label1.Text = "Foreground";
            // 
            // palPaletteBackground
            // 
            this.palPaletteBackground.Location = new System.Drawing.Point(588, 35);
            this.palPaletteBackground.Name = "palPaletteBackground";
            this.palPaletteBackground.SelectedColour = MSXControls.MSXColour.ColourName.Black;
            this.palPaletteBackground.Size = new System.Drawing.Size(56, 260);
            this.palPaletteBackground.TabIndex = 61;
            this.palPaletteBackground.Text = "palette1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(583, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 62;
            this.label2.Text = "Background";
            // 
            // EditScreen
            // 
            this.AcceptButton = this.bSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bSave;
            this.ClientSize = new System.Drawing.Size(816, 448);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.palPaletteBackground);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bImportImage);
            this.Controls.Add(this.cbDisplayScreenLayoutGrid);
            this.Controls.Add(this.pbZoom);
            this.Controls.Add(this.palPaletteForeground);
            this.Controls.Add(this.pbScreen);
            this.Name = "EditScreen";
            this.Text = "Edit Full Screen";
            ((System.ComponentModel.ISupportInitialize)(this.pbScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pbScreen;
        private MSXControls.Palette palPaletteForeground;
        private System.Windows.Forms.PictureBox pbZoom;
        private System.Windows.Forms.CheckBox cbDisplayScreenLayoutGrid;
        private System.Windows.Forms.Button bImportImage;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Label label1;
        private MSXControls.Palette palPaletteBackground;
        private System.Windows.Forms.Label label2;
    }
}
