namespace MSXSpriteEditor
{
  partial class ImportICVGMFile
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
      this.InputFilename = new System.Windows.Forms.TextBox();
      this.SelectFile = new System.Windows.Forms.Button();
      this.FileDetails = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.cbAddToCurrentProject = new System.Windows.Forms.CheckBox();
      this.bCancel = new System.Windows.Forms.Button();
      this.bImport = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // InputFilename
      // 
      this.InputFilename.Location = new System.Drawing.Point(13, 13);
      this.InputFilename.Name = "InputFilename";
      this.InputFilename.Size = new System.Drawing.Size(359, 20);
      this.InputFilename.TabIndex = 0;
      // 
      // SelectFile
      // 
      this.SelectFile.Location = new System.Drawing.Point(379, 12);
      this.SelectFile.Name = "SelectFile";
      this.SelectFile.Size = new System.Drawing.Size(75, 23);
      this.SelectFile.TabIndex = 1;
      this.SelectFile.Text = "Select File";
      this.SelectFile.UseVisualStyleBackColor = true;
      this.SelectFile.Click += new System.EventHandler(this.SelectFile_Click);
      // 
      // FileDetails
      // 
      this.FileDetails.Location = new System.Drawing.Point(13, 63);
      this.FileDetails.Multiline = true;
      this.FileDetails.Name = "FileDetails";
      this.FileDetails.ReadOnly = true;
      this.FileDetails.Size = new System.Drawing.Size(441, 172);
      this.FileDetails.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 44);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(71, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "File Contents:";
      // 
      // cbAddToCurrentProject
      // 
      this.cbAddToCurrentProject.AutoSize = true;
      this.cbAddToCurrentProject.Location = new System.Drawing.Point(13, 242);
      this.cbAddToCurrentProject.Name = "cbAddToCurrentProject";
      this.cbAddToCurrentProject.Size = new System.Drawing.Size(128, 17);
      this.cbAddToCurrentProject.TabIndex = 4;
      this.cbAddToCurrentProject.Text = "Add to current project";
      this.cbAddToCurrentProject.UseVisualStyleBackColor = true;
      // 
      // bCancel
      // 
      this.bCancel.Location = new System.Drawing.Point(13, 268);
      this.bCancel.Name = "bCancel";
      this.bCancel.Size = new System.Drawing.Size(75, 23);
      this.bCancel.TabIndex = 5;
      this.bCancel.Text = "Cancel";
      this.bCancel.UseVisualStyleBackColor = true;
      this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
      // 
      // bImport
      // 
      this.bImport.Location = new System.Drawing.Point(95, 268);
      this.bImport.Name = "bImport";
      this.bImport.Size = new System.Drawing.Size(75, 23);
      this.bImport.TabIndex = 6;
      this.bImport.Text = "Import";
      this.bImport.UseVisualStyleBackColor = true;
      this.bImport.Click += new System.EventHandler(this.bImport_Click);
      // 
      // ImportICVGMFile
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(472, 303);
      this.Controls.Add(this.bImport);
      this.Controls.Add(this.bCancel);
      this.Controls.Add(this.cbAddToCurrentProject);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.FileDetails);
      this.Controls.Add(this.SelectFile);
      this.Controls.Add(this.InputFilename);
      this.Name = "ImportICVGMFile";
      this.Text = "ImportICVGMFile";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TextBox InputFilename;
    private System.Windows.Forms.Button SelectFile;
    private System.Windows.Forms.TextBox FileDetails;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox cbAddToCurrentProject;
    private System.Windows.Forms.Button bCancel;
    private System.Windows.Forms.Button bImport;
  }
}
