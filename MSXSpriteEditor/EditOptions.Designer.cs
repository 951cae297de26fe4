namespace MSXSpriteEditor {
    partial class EditOptions {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.outputMode3 = new System.Windows.Forms.RadioButton();
            this.outputMode2 = new System.Windows.Forms.RadioButton();
            this.outputMode1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.outputMode4 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.CommandText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LeadingCharacters = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TrailingCharacters = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ValuesPerLine = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ExampleOutput = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CompressTilesetOutput = new System.Windows.Forms.CheckBox();
            this.CompressScreenLayoutOutput = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.compression4 = new System.Windows.Forms.RadioButton();
            this.compression3 = new System.Windows.Forms.RadioButton();
            this.compression2 = new System.Windows.Forms.RadioButton();
            this.compression1 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.language2 = new System.Windows.Forms.RadioButton();
            this.language1 = new System.Windows.Forms.RadioButton();
            this.CompressSpriteOutput = new System.Windows.Forms.CheckBox();
            this.language3 = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputMode3
            // 
            this.outputMode3.AutoSize = true;
            this.outputMode3.Location = new System.Drawing.Point(308, 25);
            this.outputMode3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outputMode3.Name = "outputMode3";
            this.outputMode3.Size = new System.Drawing.Size(111, 20);
            this.outputMode3.TabIndex = 2;
            this.outputMode3.TabStop = true;
            this.outputMode3.Text = "Assembler (D)";
            this.outputMode3.UseVisualStyleBackColor = true;
            this.outputMode3.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // outputMode2
            // 
            this.outputMode2.AutoSize = true;
            this.outputMode2.Location = new System.Drawing.Point(148, 25);
            this.outputMode2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outputMode2.Name = "outputMode2";
            this.outputMode2.Size = new System.Drawing.Size(111, 20);
            this.outputMode2.TabIndex = 1;
            this.outputMode2.TabStop = true;
            this.outputMode2.Text = "Assembler (H)";
            this.outputMode2.UseVisualStyleBackColor = true;
            this.outputMode2.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // outputMode1
            // 
            this.outputMode1.AutoSize = true;
            this.outputMode1.Checked = true;
            this.outputMode1.Location = new System.Drawing.Point(9, 25);
            this.outputMode1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outputMode1.Name = "outputMode1";
            this.outputMode1.Size = new System.Drawing.Size(86, 20);
            this.outputMode1.TabIndex = 0;
            this.outputMode1.TabStop = true;
            this.outputMode1.Text = "Hex Block";
            this.outputMode1.UseVisualStyleBackColor = true;
            this.outputMode1.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.outputMode4);
            this.groupBox2.Controls.Add(this.outputMode3);
            this.groupBox2.Controls.Add(this.outputMode2);
            this.groupBox2.Controls.Add(this.outputMode1);
            this.groupBox2.Location = new System.Drawing.Point(289, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(608, 64);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output Mode";
            // 
            // outputMode4
            // 
            this.outputMode4.AutoSize = true;
            this.outputMode4.Location = new System.Drawing.Point(468, 25);
            this.outputMode4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outputMode4.Name = "outputMode4";
            this.outputMode4.Size = new System.Drawing.Size(110, 20);
            this.outputMode4.TabIndex = 3;
            this.outputMode4.TabStop = true;
            this.outputMode4.Text = "Assembler (B)";
            this.outputMode4.UseVisualStyleBackColor = true;
            this.outputMode4.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 87);
            this.label1.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Command:";
            // 
            // CommandText
            // 
            this.CommandText.Location = new System.Drawing.Point(173, 86);
            this.CommandText.Margin = new System.Windows.Forms.Padding(1);
            this.CommandText.Name = "CommandText";
            this.CommandText.Size = new System.Drawing.Size(127, 22);
            this.CommandText.TabIndex = 3;
            this.CommandText.TextChanged += new System.EventHandler(this.CommandText_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 111);
            this.label2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Leading Characters:";
            // 
            // LeadingCharacters
            // 
            this.LeadingCharacters.Location = new System.Drawing.Point(173, 111);
            this.LeadingCharacters.Margin = new System.Windows.Forms.Padding(1);
            this.LeadingCharacters.Name = "LeadingCharacters";
            this.LeadingCharacters.Size = new System.Drawing.Size(52, 22);
            this.LeadingCharacters.TabIndex = 7;
            this.LeadingCharacters.TextChanged += new System.EventHandler(this.CommandText_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(309, 111);
            this.label3.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Trailing Characters:";
            // 
            // TrailingCharacters
            // 
            this.TrailingCharacters.Location = new System.Drawing.Point(475, 111);
            this.TrailingCharacters.Margin = new System.Windows.Forms.Padding(1);
            this.TrailingCharacters.Name = "TrailingCharacters";
            this.TrailingCharacters.Size = new System.Drawing.Size(52, 22);
            this.TrailingCharacters.TabIndex = 9;
            this.TrailingCharacters.TextChanged += new System.EventHandler(this.CommandText_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(309, 89);
            this.label4.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Values per Line:";
            // 
            // ValuesPerLine
            // 
            this.ValuesPerLine.Location = new System.Drawing.Point(475, 86);
            this.ValuesPerLine.Margin = new System.Windows.Forms.Padding(1);
            this.ValuesPerLine.Name = "ValuesPerLine";
            this.ValuesPerLine.Size = new System.Drawing.Size(52, 22);
            this.ValuesPerLine.TabIndex = 5;
            this.ValuesPerLine.TextChanged += new System.EventHandler(this.CommandText_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ExampleOutput);
            this.groupBox1.Location = new System.Drawing.Point(12, 143);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox1.Size = new System.Drawing.Size(563, 320);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Example Output";
            // 
            // ExampleOutput
            // 
            this.ExampleOutput.AcceptsReturn = true;
            this.ExampleOutput.BackColor = System.Drawing.Color.AntiqueWhite;
            this.ExampleOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExampleOutput.Location = new System.Drawing.Point(8, 20);
            this.ExampleOutput.Margin = new System.Windows.Forms.Padding(1);
            this.ExampleOutput.Multiline = true;
            this.ExampleOutput.Name = "ExampleOutput";
            this.ExampleOutput.ReadOnly = true;
            this.ExampleOutput.Size = new System.Drawing.Size(543, 286);
            this.ExampleOutput.TabIndex = 0;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(801, 431);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(1);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(96, 32);
            this.SaveButton.TabIndex = 15;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(697, 431);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(1);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(96, 32);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // CompressTilesetOutput
            // 
            this.CompressTilesetOutput.AutoSize = true;
            this.CompressTilesetOutput.Location = new System.Drawing.Point(607, 90);
            this.CompressTilesetOutput.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CompressTilesetOutput.Name = "CompressTilesetOutput";
            this.CompressTilesetOutput.Size = new System.Drawing.Size(173, 20);
            this.CompressTilesetOutput.TabIndex = 10;
            this.CompressTilesetOutput.Text = "Compress Tileset Output";
            this.CompressTilesetOutput.UseVisualStyleBackColor = true;
            // 
            // CompressScreenLayoutOutput
            // 
            this.CompressScreenLayoutOutput.AutoSize = true;
            this.CompressScreenLayoutOutput.Location = new System.Drawing.Point(607, 118);
            this.CompressScreenLayoutOutput.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CompressScreenLayoutOutput.Name = "CompressScreenLayoutOutput";
            this.CompressScreenLayoutOutput.Size = new System.Drawing.Size(218, 20);
            this.CompressScreenLayoutOutput.TabIndex = 11;
            this.CompressScreenLayoutOutput.Text = "Compress Screen Layout Output";
            this.CompressScreenLayoutOutput.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.compression4);
            this.groupBox3.Controls.Add(this.compression3);
            this.groupBox3.Controls.Add(this.compression2);
            this.groupBox3.Controls.Add(this.compression1);
            this.groupBox3.Location = new System.Drawing.Point(593, 186);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Size = new System.Drawing.Size(304, 148);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Compression Method";
            // 
            // compression4
            // 
            this.compression4.AutoSize = true;
            this.compression4.Location = new System.Drawing.Point(13, 119);
            this.compression4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.compression4.Name = "compression4";
            this.compression4.Size = new System.Drawing.Size(57, 20);
            this.compression4.TabIndex = 3;
            this.compression4.TabStop = true;
            this.compression4.Text = "Dan3";
            this.compression4.UseVisualStyleBackColor = true;
            // 
            // compression3
            // 
            this.compression3.AutoSize = true;
            this.compression3.Location = new System.Drawing.Point(13, 84);
            this.compression3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.compression3.Name = "compression3";
            this.compression3.Size = new System.Drawing.Size(57, 20);
            this.compression3.TabIndex = 2;
            this.compression3.TabStop = true;
            this.compression3.Text = "Dan1";
            this.compression3.UseVisualStyleBackColor = true;
            // 
            // compression2
            // 
            this.compression2.AutoSize = true;
            this.compression2.Location = new System.Drawing.Point(13, 54);
            this.compression2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.compression2.Name = "compression2";
            this.compression2.Size = new System.Drawing.Size(51, 20);
            this.compression2.TabIndex = 1;
            this.compression2.TabStop = true;
            this.compression2.Text = "RLE";
            this.compression2.UseVisualStyleBackColor = true;
            // 
            // compression1
            // 
            this.compression1.AutoSize = true;
            this.compression1.Location = new System.Drawing.Point(13, 25);
            this.compression1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.compression1.Name = "compression1";
            this.compression1.Size = new System.Drawing.Size(63, 20);
            this.compression1.TabIndex = 0;
            this.compression1.TabStop = true;
            this.compression1.Text = "Pletter";
            this.compression1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.language3);
            this.groupBox4.Controls.Add(this.language2);
            this.groupBox4.Controls.Add(this.language1);
            this.groupBox4.Location = new System.Drawing.Point(12, 15);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox4.Size = new System.Drawing.Size(267, 64);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Output Language";
            // 
            // language2
            // 
            this.language2.AutoSize = true;
            this.language2.Location = new System.Drawing.Point(112, 23);
            this.language2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.language2.Name = "language2";
            this.language2.Size = new System.Drawing.Size(34, 20);
            this.language2.TabIndex = 1;
            this.language2.TabStop = true;
            this.language2.Text = "C";
            this.language2.UseVisualStyleBackColor = true;
            this.language2.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // language1
            // 
            this.language1.AutoSize = true;
            this.language1.Location = new System.Drawing.Point(16, 23);
            this.language1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.language1.Name = "language1";
            this.language1.Size = new System.Drawing.Size(90, 20);
            this.language1.TabIndex = 0;
            this.language1.TabStop = true;
            this.language1.Text = "Assembler";
            this.language1.UseVisualStyleBackColor = true;
            this.language1.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // CompressSpriteOutput
            // 
            this.CompressSpriteOutput.AutoSize = true;
            this.CompressSpriteOutput.Location = new System.Drawing.Point(607, 146);
            this.CompressSpriteOutput.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CompressSpriteOutput.Name = "CompressSpriteOutput";
            this.CompressSpriteOutput.Size = new System.Drawing.Size(167, 20);
            this.CompressSpriteOutput.TabIndex = 16;
            this.CompressSpriteOutput.Text = "Compress Sprite Output";
            this.CompressSpriteOutput.UseVisualStyleBackColor = true;
            // 
            // language3
            // 
            this.language3.AutoSize = true;
            this.language3.Location = new System.Drawing.Point(161, 23);
            this.language3.Margin = new System.Windows.Forms.Padding(4);
            this.language3.Name = "language3";
            this.language3.Size = new System.Drawing.Size(80, 20);
            this.language3.TabIndex = 2;
            this.language3.TabStop = true;
            this.language3.Text = "CV Basic";
            this.language3.UseVisualStyleBackColor = true;
            this.language3.CheckedChanged += new System.EventHandler(this.OutputMode1_CheckedChanged);
            // 
            // EditOptions
            // 
            this.AcceptButton = this.SaveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(913, 475);
            this.Controls.Add(this.CompressSpriteOutput);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.CompressScreenLayoutOutput);
            this.Controls.Add(this.CompressTilesetOutput);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ValuesPerLine);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TrailingCharacters);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.LeadingCharacters);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CommandText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "EditOptions";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.EditOptions_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton outputMode3;
        private System.Windows.Forms.RadioButton outputMode2;
        private System.Windows.Forms.RadioButton outputMode1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton outputMode4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CommandText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox LeadingCharacters;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TrailingCharacters;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ValuesPerLine;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ExampleOutput;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.CheckBox CompressTilesetOutput;
        private System.Windows.Forms.CheckBox CompressScreenLayoutOutput;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton compression2;
        private System.Windows.Forms.RadioButton compression1;
        private System.Windows.Forms.RadioButton compression3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton language2;
        private System.Windows.Forms.RadioButton language1;
        private System.Windows.Forms.RadioButton compression4;
        private System.Windows.Forms.CheckBox CompressSpriteOutput;
        private System.Windows.Forms.RadioButton language3;
    }
}
