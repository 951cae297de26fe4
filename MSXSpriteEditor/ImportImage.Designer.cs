namespace MSXSpriteEditor
{
  partial class ImportImage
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
      this.tbFilename = new System.Windows.Forms.TextBox();
      this.bSelectFile = new System.Windows.Forms.Button();
      this.pbPreview = new System.Windows.Forms.PictureBox();
      this.lbColours = new System.Windows.Forms.ListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.bMoveUp = new System.Windows.Forms.Button();
      this.bMoveDown = new System.Windows.Forms.Button();
      this.bMoveLeft = new System.Windows.Forms.Button();
      this.bMoveRight = new System.Windows.Forms.Button();
      this.bCancel = new System.Windows.Forms.Button();
      this.bImportImage = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
      this.SuspendLayout();
      // 
      // tbFilename
      // 
      this.tbFilename.Location = new System.Drawing.Point(13, 13);
      this.tbFilename.Name = "tbFilename";
      this.tbFilename.Size = new System.Drawing.Size(304, 20);
      this.tbFilename.TabIndex = 0;
      // 
      // bSelectFile
      // 
      this.bSelectFile.Location = new System.Drawing.Point(324, 12);
      this.bSelectFile.Name = "bSelectFile";
      this.bSelectFile.Size = new System.Drawing.Size(75, 23);
      this.bSelectFile.TabIndex = 1;
      this.bSelectFile.Text = "Select File";
      this.bSelectFile.UseVisualStyleBackColor = true;
      this.bSelectFile.Click += new System.EventHandler(this.bSelectFile_Click);
      // 
      // pbPreview
      // 
      this.pbPreview.Location = new System.Drawing.Point(13, 40);
      this.pbPreview.Name = "pbPreview";
      this.pbPreview.Size = new System.Drawing.Size(320, 245);
      this.pbPreview.TabIndex = 2;
      this.pbPreview.TabStop = false;
      this.pbPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbPreview_Paint);
      // 
      // lbColours
      // 
      this.lbColours.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.lbColours.FormattingEnabled = true;
      this.lbColours.Location = new System.Drawing.Point(465, 40);
      this.lbColours.Name = "lbColours";
      this.lbColours.Size = new System.Drawing.Size(150, 290);
      this.lbColours.TabIndex = 3;
      this.lbColours.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbColours_DrawItem);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(465, 19);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(61, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Colour Map";
      // 
      // bMoveUp
      // 
      this.bMoveUp.Location = new System.Drawing.Point(381, 93);
      this.bMoveUp.Name = "bMoveUp";
      this.bMoveUp.Size = new System.Drawing.Size(32, 32);
      this.bMoveUp.TabIndex = 5;
      this.bMoveUp.Text = "/\\";
      this.bMoveUp.UseVisualStyleBackColor = true;
      this.bMoveUp.Click += new System.EventHandler(this.bMoveUp_Click);
      // 
      // bMoveDown
      // 
      this.bMoveDown.Location = new System.Drawing.Point(381, 163);
      this.bMoveDown.Name = "bMoveDown";
      this.bMoveDown.Size = new System.Drawing.Size(32, 32);
      this.bMoveDown.TabIndex = 6;
      this.bMoveDown.Text = "\\/";
      this.bMoveDown.UseVisualStyleBackColor = true;
      this.bMoveDown.Click += new System.EventHandler(this.bMoveDown_Click);
      // 
      // bMoveLeft
      // 
      this.bMoveLeft.Location = new System.Drawing.Point(340, 129);
      this.bMoveLeft.Name = "bMoveLeft";
      this.bMoveLeft.Size = new System.Drawing.Size(32, 32);
      this.bMoveLeft.TabIndex = 7;
      this.bMoveLeft.Text = "<";
      this.bMoveLeft.UseVisualStyleBackColor = true;
      this.bMoveLeft.Click += new System.EventHandler(this.bMoveLeft_Click);
      // 
      // bMoveRight
      // 
      this.bMoveRight.Location = new System.Drawing.Point(424, 129);
      this.bMoveRight.Name = "bMoveRight";
      this.bMoveRight.Size = new System.Drawing.Size(32, 32);
      this.bMoveRight.TabIndex = 8;
      this.bMoveRight.Text = ">";
      this.bMoveRight.UseVisualStyleBackColor = true;
      this.bMoveRight.Click += new System.EventHandler(this.bMoveRight_Click);
      // 
      // bCancel
      // 
      this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bCancel.Location = new System.Drawing.Point(13, 306);
      this.bCancel.Name = "bCancel";
      this.bCancel.Size = new System.Drawing.Size(75, 23);
      this.bCancel.TabIndex = 9;
      this.bCancel.Text = "Cancel";
      this.bCancel.UseVisualStyleBackColor = true;
      this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
      // 
      // bImportImage
      // 
      this.bImportImage.Location = new System.Drawing.Point(95, 306);
      this.bImportImage.Name = "bImportImage";
      this.bImportImage.Size = new System.Drawing.Size(75, 23);
      this.bImportImage.TabIndex = 10;
      this.bImportImage.Text = "Import Image";
      this.bImportImage.UseVisualStyleBackColor = true;
      this.bImportImage.Click += new System.EventHandler(this.bImportImage_Click);
      // 
      // ImportImage
      // 
      this.AcceptButton = this.bImportImage;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.bCancel;
      this.ClientSize = new System.Drawing.Size(637, 338);
      this.Controls.Add(this.bImportImage);
      this.Controls.Add(this.bCancel);
      this.Controls.Add(this.bMoveRight);
      this.Controls.Add(this.bMoveLeft);
      this.Controls.Add(this.bMoveDown);
      this.Controls.Add(this.bMoveUp);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lbColours);
      this.Controls.Add(this.pbPreview);
      this.Controls.Add(this.bSelectFile);
      this.Controls.Add(this.tbFilename);
      this.Name = "ImportImage";
      this.Text = "Import Image";
      this.Load += new System.EventHandler(this.ImportImage_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox tbFilename;
    private System.Windows.Forms.Button bSelectFile;
    private System.Windows.Forms.PictureBox pbPreview;
    private System.Windows.Forms.ListBox lbColours;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button bMoveUp;
    private System.Windows.Forms.Button bMoveDown;
    private System.Windows.Forms.Button bMoveLeft;
    private System.Windows.Forms.Button bMoveRight;
    private System.Windows.Forms.Button bCancel;
    private System.Windows.Forms.Button bImportImage;
  }
}
