namespace MSXSpriteEditor
{
  partial class PastePrompt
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
      this.label1 = new System.Windows.Forms.Label();
      this.gbChoosePasteOptions = new System.Windows.Forms.GroupBox();
      this.rbColourData = new System.Windows.Forms.RadioButton();
      this.rbPatternData = new System.Windows.Forms.RadioButton();
      this.rbBoth = new System.Windows.Forms.RadioButton();
      this.bPaste = new System.Windows.Forms.Button();
      this.bCancel = new System.Windows.Forms.Button();
      this.gbChoosePasteOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 13);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(161, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Paste pattern and/or colour data";
      // 
      // gbChoosePasteOptions
      // 
      this.gbChoosePasteOptions.Controls.Add(this.rbColourData);
      this.gbChoosePasteOptions.Controls.Add(this.rbPatternData);
      this.gbChoosePasteOptions.Controls.Add(this.rbBoth);
      this.gbChoosePasteOptions.Location = new System.Drawing.Point(13, 30);
      this.gbChoosePasteOptions.Name = "gbChoosePasteOptions";
      this.gbChoosePasteOptions.Size = new System.Drawing.Size(266, 48);
      this.gbChoosePasteOptions.TabIndex = 1;
      this.gbChoosePasteOptions.TabStop = false;
      this.gbChoosePasteOptions.Text = "Choose paste options:";
      // 
      // rbColourData
      // 
      this.rbColourData.AutoSize = true;
      this.rbColourData.Location = new System.Drawing.Point(153, 20);
      this.rbColourData.Name = "rbColourData";
      this.rbColourData.Size = new System.Drawing.Size(81, 17);
      this.rbColourData.TabIndex = 2;
      this.rbColourData.TabStop = true;
      this.rbColourData.Text = "Colour Data";
      this.rbColourData.UseVisualStyleBackColor = true;
      // 
      // rbPatternData
      // 
      this.rbPatternData.AutoSize = true;
      this.rbPatternData.Location = new System.Drawing.Point(61, 20);
      this.rbPatternData.Name = "rbPatternData";
      this.rbPatternData.Size = new System.Drawing.Size(85, 17);
      this.rbPatternData.TabIndex = 1;
      this.rbPatternData.TabStop = true;
      this.rbPatternData.Text = "Pattern Data";
      this.rbPatternData.UseVisualStyleBackColor = true;
      // 
      // rbBoth
      // 
      this.rbBoth.AutoSize = true;
      this.rbBoth.Location = new System.Drawing.Point(7, 20);
      this.rbBoth.Name = "rbBoth";
      this.rbBoth.Size = new System.Drawing.Size(47, 17);
      this.rbBoth.TabIndex = 0;
      this.rbBoth.TabStop = true;
      this.rbBoth.Text = "Both";
      this.rbBoth.UseVisualStyleBackColor = true;
      // 
      // bPaste
      // 
      this.bPaste.Location = new System.Drawing.Point(290, 13);
      this.bPaste.Name = "bPaste";
      this.bPaste.Size = new System.Drawing.Size(75, 23);
      this.bPaste.TabIndex = 2;
      this.bPaste.Text = "Paste";
      this.bPaste.UseVisualStyleBackColor = true;
      this.bPaste.Click += new System.EventHandler(this.bPaste_Click);
      // 
      // bCancel
      // 
      this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bCancel.Location = new System.Drawing.Point(290, 50);
      this.bCancel.Name = "bCancel";
      this.bCancel.Size = new System.Drawing.Size(75, 23);
      this.bCancel.TabIndex = 3;
      this.bCancel.Text = "Cancel";
      this.bCancel.UseVisualStyleBackColor = true;
      // 
      // PastePrompt
      // 
      this.AcceptButton = this.bPaste;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.CancelButton = this.bCancel;
      this.ClientSize = new System.Drawing.Size(387, 100);
      this.ControlBox = false;
      this.Controls.Add(this.bCancel);
      this.Controls.Add(this.bPaste);
      this.Controls.Add(this.gbChoosePasteOptions);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PastePrompt";
      this.ShowIcon = false;
      this.Text = "Choose Paste Options";
      this.TopMost = true;
      this.gbChoosePasteOptions.ResumeLayout(false);
      this.gbChoosePasteOptions.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox gbChoosePasteOptions;
    private System.Windows.Forms.RadioButton rbColourData;
    private System.Windows.Forms.RadioButton rbPatternData;
    private System.Windows.Forms.RadioButton rbBoth;
    private System.Windows.Forms.Button bPaste;
    private System.Windows.Forms.Button bCancel;
  }
}
