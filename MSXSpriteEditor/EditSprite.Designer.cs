namespace MSXSpriteEditor
{
    partial class EditSprite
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

        /// <summary>
        /// Required method for the Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSprite));
            this.SpriteEditorToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.pbPaste4 = new System.Windows.Forms.PictureBox();
            this.pbPaste3 = new System.Windows.Forms.PictureBox();
            this.pbPaste2 = new System.Windows.Forms.PictureBox();
            this.pbPaste1 = new System.Windows.Forms.PictureBox();
            this.pbCopy4 = new System.Windows.Forms.PictureBox();
            this.pbCopy2 = new System.Windows.Forms.PictureBox();
            this.pbCopy3 = new System.Windows.Forms.PictureBox();
            this.pbCopy1 = new System.Windows.Forms.PictureBox();
            this.tbTileTitle = new System.Windows.Forms.TextBox();
            this.rbTile4 = new System.Windows.Forms.RadioButton();
            this.rbTile3 = new System.Windows.Forms.RadioButton();
            this.rbTile2 = new System.Windows.Forms.RadioButton();
            this.rbTile1 = new System.Windows.Forms.RadioButton();
            this.charSetImportFromClipboard = new System.Windows.Forms.Button();
            this.bGetFromTable = new System.Windows.Forms.Button();
            this.bSendToTable = new System.Windows.Forms.Button();
            this.bNextCharset = new System.Windows.Forms.Button();
            this.bPrevCharset = new System.Windows.Forms.Button();
            this.pbRowColoursLeft = new System.Windows.Forms.PictureBox();
            this.pbRowColoursRight = new System.Windows.Forms.PictureBox();
            this.pbSample = new System.Windows.Forms.PictureBox();
            this.pbCurrentPatterns = new System.Windows.Forms.PictureBox();
            this.tbCharsetName = new System.Windows.Forms.TextBox();
            this.tileFlipVertical = new System.Windows.Forms.Button();
            this.tileFlipHorizontal = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.tileShiftRight = new System.Windows.Forms.Button();
            this.tileShiftLeft = new System.Windows.Forms.Button();
            this.tileShiftDown = new System.Windows.Forms.Button();
            this.tileShiftUp = new System.Windows.Forms.Button();
            this.pbPasteBuffer = new System.Windows.Forms.PictureBox();
            this.shiftUp = new System.Windows.Forms.Button();
            this.shiftDown = new System.Windows.Forms.Button();
            this.shiftLeft = new System.Windows.Forms.Button();
            this.shiftRight = new System.Windows.Forms.Button();
            this.rotateRight = new System.Windows.Forms.Button();
            this.rotateLeft = new System.Windows.Forms.Button();
            this.rotateRight90 = new System.Windows.Forms.Button();
            this.rotateLeft90 = new System.Windows.Forms.Button();
            this.Hex = new System.Windows.Forms.TextBox();
            this.NewSprite = new System.Windows.Forms.Button();
            this.ImportSprite = new System.Windows.Forms.Button();
            this.SpriteName = new System.Windows.Forms.TextBox();
            this.mirrorLeftRight = new System.Windows.Forms.Button();
            this.mirrorUpDown = new System.Windows.Forms.Button();
            this.bMoveUp = new System.Windows.Forms.Button();
            this.bMoveDown = new System.Windows.Forms.Button();
            this.cbSpriteGroup = new System.Windows.Forms.ComboBox();
            this.cbAnimationGroup = new System.Windows.Forms.ComboBox();
            this.upAnimationTiming = new System.Windows.Forms.NumericUpDown();
            this.CopyOutput = new System.Windows.Forms.Button();
            this.invertSprite = new System.Windows.Forms.Button();
            this.charSetExportToClipboard = new System.Windows.Forms.Button();
            this.bNextCharacterSet = new System.Windows.Forms.Button();
            this.bPrevCharacterSet = new System.Windows.Forms.Button();
            this.tbCurrentCharacterSet = new System.Windows.Forms.TextBox();
            this.MoveTilePatternLeft = new System.Windows.Forms.Button();
            this.MoveTilePatternUp = new System.Windows.Forms.Button();
            this.MoveTilePatternDown = new System.Windows.Forms.Button();
            this.MoveTilePatternRight = new System.Windows.Forms.Button();
            this.prevSpriteSet = new System.Windows.Forms.Button();
            this.spriteSet = new System.Windows.Forms.TextBox();
            this.nextSpriteSet = new System.Windows.Forms.Button();
            this.bClearCharSet = new System.Windows.Forms.Button();
            this.tcTabs = new System.Windows.Forms.TabControl();
            this.tpSprites = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.pbMultiPreview = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pbAnimation = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bDelSprite = new System.Windows.Forms.Button();
            this.cbDisplayMarkers = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lSpriteName = new System.Windows.Forms.Label();
            this.spriteList = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.preview = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.designMode2 = new System.Windows.Forms.RadioButton();
            this.designMode1 = new System.Windows.Forms.RadioButton();
            this.sprite = new System.Windows.Forms.PictureBox();
            this.tpCharSet = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbClipboardPreview = new System.Windows.Forms.PictureBox();
            this.currentCharset = new System.Windows.Forms.ListView();
            this.ilPatternTableSmall = new System.Windows.Forms.ImageList(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.lTileTitle = new System.Windows.Forms.Label();
            this.lCharName = new System.Windows.Forms.Label();
            this.characterEdit = new System.Windows.Forms.PictureBox();
            this.tpScreenLayouts = new System.Windows.Forms.TabPage();
            this.exportScreenShot = new System.Windows.Forms.Button();
            this.bMoveScreenRight = new System.Windows.Forms.Button();
            this.bMoveScreenLeft = new System.Windows.Forms.Button();
            this.bMoveScreenDown = new System.Windows.Forms.Button();
            this.bMoveScreenUp = new System.Windows.Forms.Button();
            this.bFullScreenEditor = new System.Windows.Forms.Button();
            this.bScreenLayoutImport = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.cbTilesetBlock2 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbTilesetBlock1 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbTilesetBlock0 = new System.Windows.Forms.ComboBox();
            this.pbTilePreview = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lCurrentScreenTile = new System.Windows.Forms.Label();
            this.cbDisplayScreenLayoutGrid = new System.Windows.Forms.CheckBox();
            this.pbScreenLayout = new System.Windows.Forms.PictureBox();
            this.lvCurrentCharacterSet = new System.Windows.Forms.ListView();
            this.bDelScreenLayout = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.bAddScreenLayout = new System.Windows.Forms.Button();
            this.lbScreenLayouts = new System.Windows.Forms.ListBox();
            this.tbScreenLayoutName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tpMusic = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.pbDrawSound = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.bPlayMusic = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cbDemoMusic = new System.Windows.Forms.ComboBox();
            this.ilPatternTableLarge = new System.Windows.Forms.ImageList(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportICVGMFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.tsCopyright = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLink = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsPatreon = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.tSound = new System.Windows.Forms.Timer(this.components);
            this.ttScreenLayout = new System.Windows.Forms.ToolTip(this.components);
            this.colourSelectionBackground = new MSXControls.ColourSelection();
            this.colourSelection1 = new MSXControls.ColourSelection();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRowColoursLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRowColoursRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentPatterns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPasteBuffer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAnimationTiming)).BeginInit();
            this.tcTabs.SuspendLayout();
            this.tpSprites.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultiPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sprite)).BeginInit();
            this.tpCharSet.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClipboardPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.characterEdit)).BeginInit();
            this.tpScreenLayouts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTilePreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScreenLayout)).BeginInit();
            this.tpMusic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.menuMain.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbPaste4
            // 
            this.pbPaste4.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paste;
            this.pbPaste4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbPaste4.Location = new System.Drawing.Point(430, 265);
            this.pbPaste4.Margin = new System.Windows.Forms.Padding(2);
            this.pbPaste4.Name = "pbPaste4";
            this.pbPaste4.Size = new System.Drawing.Size(44, 40);
            this.pbPaste4.TabIndex = 63;
            this.pbPaste4.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbPaste4, "Paste Tile");
            this.pbPaste4.Click += new System.EventHandler(this.PbPaste1_Click);
            // 
            // pbPaste3
            // 
            this.pbPaste3.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paste;
            this.pbPaste3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbPaste3.Location = new System.Drawing.Point(85, 265);
            this.pbPaste3.Margin = new System.Windows.Forms.Padding(2);
            this.pbPaste3.Name = "pbPaste3";
            this.pbPaste3.Size = new System.Drawing.Size(44, 40);
            this.pbPaste3.TabIndex = 62;
            this.pbPaste3.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbPaste3, "Paste Tile");
            this.pbPaste3.Click += new System.EventHandler(this.PbPaste1_Click);
            // 
            // pbPaste2
            // 
            this.pbPaste2.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paste;
            this.pbPaste2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbPaste2.Location = new System.Drawing.Point(430, 111);
            this.pbPaste2.Margin = new System.Windows.Forms.Padding(2);
            this.pbPaste2.Name = "pbPaste2";
            this.pbPaste2.Size = new System.Drawing.Size(44, 40);
            this.pbPaste2.TabIndex = 61;
            this.pbPaste2.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbPaste2, "Paste Tile");
            this.pbPaste2.Click += new System.EventHandler(this.PbPaste1_Click);
            // 
            // pbPaste1
            // 
            this.pbPaste1.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paste;
            this.pbPaste1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbPaste1.Location = new System.Drawing.Point(85, 111);
            this.pbPaste1.Margin = new System.Windows.Forms.Padding(2);
            this.pbPaste1.Name = "pbPaste1";
            this.pbPaste1.Size = new System.Drawing.Size(44, 40);
            this.pbPaste1.TabIndex = 60;
            this.pbPaste1.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbPaste1, "Paste Tile");
            this.pbPaste1.Click += new System.EventHandler(this.PbPaste1_Click);
            // 
            // pbCopy4
            // 
            this.pbCopy4.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paper;
            this.pbCopy4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCopy4.Location = new System.Drawing.Point(430, 221);
            this.pbCopy4.Margin = new System.Windows.Forms.Padding(2);
            this.pbCopy4.Name = "pbCopy4";
            this.pbCopy4.Size = new System.Drawing.Size(44, 40);
            this.pbCopy4.TabIndex = 59;
            this.pbCopy4.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbCopy4, "Copy Tile");
            this.pbCopy4.Click += new System.EventHandler(this.PbCopy1_Click);
            // 
            // pbCopy2
            // 
            this.pbCopy2.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paper;
            this.pbCopy2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCopy2.Location = new System.Drawing.Point(430, 68);
            this.pbCopy2.Margin = new System.Windows.Forms.Padding(2);
            this.pbCopy2.Name = "pbCopy2";
            this.pbCopy2.Size = new System.Drawing.Size(44, 40);
            this.pbCopy2.TabIndex = 58;
            this.pbCopy2.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbCopy2, "Copy Tile");
            this.pbCopy2.Click += new System.EventHandler(this.PbCopy1_Click);
            // 
            // pbCopy3
            // 
            this.pbCopy3.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paper;
            this.pbCopy3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCopy3.Location = new System.Drawing.Point(85, 221);
            this.pbCopy3.Margin = new System.Windows.Forms.Padding(2);
            this.pbCopy3.Name = "pbCopy3";
            this.pbCopy3.Size = new System.Drawing.Size(44, 40);
            this.pbCopy3.TabIndex = 57;
            this.pbCopy3.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbCopy3, "Copy Tile");
            this.pbCopy3.Click += new System.EventHandler(this.PbCopy1_Click);
            // 
            // pbCopy1
            // 
            this.pbCopy1.BackgroundImage = global::MSXSpriteEditor.Properties.Resources.appbar_clipboard_paper;
            this.pbCopy1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCopy1.Location = new System.Drawing.Point(85, 68);
            this.pbCopy1.Margin = new System.Windows.Forms.Padding(2);
            this.pbCopy1.Name = "pbCopy1";
            this.pbCopy1.Size = new System.Drawing.Size(44, 40);
            this.pbCopy1.TabIndex = 56;
            this.pbCopy1.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbCopy1, "Copy Tile");
            this.pbCopy1.Click += new System.EventHandler(this.PbCopy1_Click);
            // 
            // tbTileTitle
            // 
            this.tbTileTitle.Location = new System.Drawing.Point(396, 345);
            this.tbTileTitle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbTileTitle.Name = "tbTileTitle";
            this.tbTileTitle.Size = new System.Drawing.Size(244, 20);
            this.tbTileTitle.TabIndex = 54;
            this.SpriteEditorToolTips.SetToolTip(this.tbTileTitle, "Title for the currently selected tile");
            this.tbTileTitle.TextChanged += new System.EventHandler(this.TbTileTitle_TextChanged);
            // 
            // rbTile4
            // 
            this.rbTile4.AutoSize = true;
            this.rbTile4.Location = new System.Drawing.Point(441, 322);
            this.rbTile4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbTile4.Name = "rbTile4";
            this.rbTile4.Size = new System.Drawing.Size(17, 16);
            this.rbTile4.TabIndex = 53;
            this.SpriteEditorToolTips.SetToolTip(this.rbTile4, "Select Tile");
            this.rbTile4.UseVisualStyleBackColor = true;
            this.rbTile4.CheckedChanged += new System.EventHandler(this.RbTile1_CheckedChanged);
            // 
            // rbTile3
            // 
            this.rbTile3.AutoSize = true;
            this.rbTile3.Location = new System.Drawing.Point(98, 322);
            this.rbTile3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbTile3.Name = "rbTile3";
            this.rbTile3.Size = new System.Drawing.Size(17, 16);
            this.rbTile3.TabIndex = 52;
            this.SpriteEditorToolTips.SetToolTip(this.rbTile3, "Select Tile");
            this.rbTile3.UseVisualStyleBackColor = true;
            this.rbTile3.CheckedChanged += new System.EventHandler(this.RbTile1_CheckedChanged);
            // 
            // rbTile2
            // 
            this.rbTile2.AutoSize = true;
            this.rbTile2.Location = new System.Drawing.Point(441, 40);
            this.rbTile2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbTile2.Name = "rbTile2";
            this.rbTile2.Size = new System.Drawing.Size(17, 16);
            this.rbTile2.TabIndex = 51;
            this.SpriteEditorToolTips.SetToolTip(this.rbTile2, "Select Tile");
            this.rbTile2.UseVisualStyleBackColor = true;
            this.rbTile2.CheckedChanged += new System.EventHandler(this.RbTile1_CheckedChanged);
            // 
            // rbTile1
            // 
            this.rbTile1.AutoSize = true;
            this.rbTile1.Checked = true;
            this.rbTile1.Location = new System.Drawing.Point(98, 40);
            this.rbTile1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbTile1.Name = "rbTile1";
            this.rbTile1.Size = new System.Drawing.Size(17, 16);
            this.rbTile1.TabIndex = 50;
            this.rbTile1.TabStop = true;
            this.SpriteEditorToolTips.SetToolTip(this.rbTile1, "Select Tile");
            this.rbTile1.UseVisualStyleBackColor = true;
            this.rbTile1.CheckedChanged += new System.EventHandler(this.RbTile1_CheckedChanged);
            // 
            // charSetImportFromClipboard
            // 
            this.charSetImportFromClipboard.Location = new System.Drawing.Point(652, 572);
            this.charSetImportFromClipboard.Margin = new System.Windows.Forms.Padding(2);
            this.charSetImportFromClipboard.Name = "charSetImportFromClipboard";
            this.charSetImportFromClipboard.Size = new System.Drawing.Size(184, 28);
            this.charSetImportFromClipboard.TabIndex = 49;
            this.charSetImportFromClipboard.Text = "Import From Clipboard";
            this.SpriteEditorToolTips.SetToolTip(this.charSetImportFromClipboard, "Import character set patterns and colours from raw assembly data");
            this.charSetImportFromClipboard.UseVisualStyleBackColor = true;
            this.charSetImportFromClipboard.Click += new System.EventHandler(this.CharSetImportFromClipboard_Click);
            // 
            // bGetFromTable
            // 
            this.bGetFromTable.Location = new System.Drawing.Point(564, 272);
            this.bGetFromTable.Margin = new System.Windows.Forms.Padding(2);
            this.bGetFromTable.Name = "bGetFromTable";
            this.bGetFromTable.Size = new System.Drawing.Size(81, 46);
            this.bGetFromTable.TabIndex = 48;
            this.bGetFromTable.Text = "Get From Table";
            this.SpriteEditorToolTips.SetToolTip(this.bGetFromTable, "Get tile images from character set");
            this.bGetFromTable.UseVisualStyleBackColor = true;
            this.bGetFromTable.Click += new System.EventHandler(this.BGetFromTable_Click);
            // 
            // bSendToTable
            // 
            this.bSendToTable.Location = new System.Drawing.Point(564, 221);
            this.bSendToTable.Margin = new System.Windows.Forms.Padding(2);
            this.bSendToTable.Name = "bSendToTable";
            this.bSendToTable.Size = new System.Drawing.Size(81, 46);
            this.bSendToTable.TabIndex = 47;
            this.bSendToTable.Text = "Send To Table";
            this.SpriteEditorToolTips.SetToolTip(this.bSendToTable, "Send tile images to character set");
            this.bSendToTable.UseVisualStyleBackColor = true;
            this.bSendToTable.Click += new System.EventHandler(this.BSendToTable_Click);
            // 
            // bNextCharset
            // 
            this.bNextCharset.Location = new System.Drawing.Point(1224, 9);
            this.bNextCharset.Margin = new System.Windows.Forms.Padding(2);
            this.bNextCharset.Name = "bNextCharset";
            this.bNextCharset.Size = new System.Drawing.Size(49, 28);
            this.bNextCharset.TabIndex = 46;
            this.bNextCharset.Text = "Next";
            this.SpriteEditorToolTips.SetToolTip(this.bNextCharset, "Move to the next character set");
            this.bNextCharset.UseVisualStyleBackColor = true;
            this.bNextCharset.Click += new System.EventHandler(this.BNextCharset_Click);
            // 
            // bPrevCharset
            // 
            this.bPrevCharset.Location = new System.Drawing.Point(648, 8);
            this.bPrevCharset.Margin = new System.Windows.Forms.Padding(2);
            this.bPrevCharset.Name = "bPrevCharset";
            this.bPrevCharset.Size = new System.Drawing.Size(49, 28);
            this.bPrevCharset.TabIndex = 45;
            this.bPrevCharset.Text = "Prev";
            this.SpriteEditorToolTips.SetToolTip(this.bPrevCharset, "Move to the previous character set");
            this.bPrevCharset.UseVisualStyleBackColor = true;
            this.bPrevCharset.Click += new System.EventHandler(this.BPrevCharset_Click);
            // 
            // pbRowColoursLeft
            // 
            this.pbRowColoursLeft.Location = new System.Drawing.Point(1, 39);
            this.pbRowColoursLeft.Margin = new System.Windows.Forms.Padding(2);
            this.pbRowColoursLeft.Name = "pbRowColoursLeft";
            this.pbRowColoursLeft.Size = new System.Drawing.Size(84, 300);
            this.pbRowColoursLeft.TabIndex = 44;
            this.pbRowColoursLeft.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbRowColoursLeft, "Forground and background colours for Tile line, double click to change");
            this.pbRowColoursLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.PbRowColoursLeft_Paint);
            this.pbRowColoursLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbRowColoursLeft_MouseClick);
            this.pbRowColoursLeft.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PbRowColoursLeft_MouseClick);
            // 
            // pbRowColoursRight
            // 
            this.pbRowColoursRight.Location = new System.Drawing.Point(474, 40);
            this.pbRowColoursRight.Margin = new System.Windows.Forms.Padding(2);
            this.pbRowColoursRight.Name = "pbRowColoursRight";
            this.pbRowColoursRight.Size = new System.Drawing.Size(84, 299);
            this.pbRowColoursRight.TabIndex = 43;
            this.pbRowColoursRight.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbRowColoursRight, "Forground and background colours for Tile line, double click to change");
            this.pbRowColoursRight.Paint += new System.Windows.Forms.PaintEventHandler(this.PbRowColoursRight_Paint);
            this.pbRowColoursRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PbRowColoursRight_MouseClick);
            this.pbRowColoursRight.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PbRowColoursRight_MouseClick);
            // 
            // pbSample
            // 
            this.pbSample.Location = new System.Drawing.Point(561, 135);
            this.pbSample.Margin = new System.Windows.Forms.Padding(2);
            this.pbSample.Name = "pbSample";
            this.pbSample.Size = new System.Drawing.Size(84, 81);
            this.pbSample.TabIndex = 42;
            this.pbSample.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbSample, "Preview at proper size");
            this.pbSample.Paint += new System.Windows.Forms.PaintEventHandler(this.PbSample_Paint);
            // 
            // pbCurrentPatterns
            // 
            this.pbCurrentPatterns.Location = new System.Drawing.Point(561, 39);
            this.pbCurrentPatterns.Margin = new System.Windows.Forms.Padding(2);
            this.pbCurrentPatterns.Name = "pbCurrentPatterns";
            this.pbCurrentPatterns.Size = new System.Drawing.Size(84, 81);
            this.pbCurrentPatterns.TabIndex = 41;
            this.pbCurrentPatterns.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbCurrentPatterns, "Mapping between tile image and character set");
            this.pbCurrentPatterns.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCurrentPatterns_Paint);
            // 
            // tbCharsetName
            // 
            this.tbCharsetName.Location = new System.Drawing.Point(838, 9);
            this.tbCharsetName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbCharsetName.Name = "tbCharsetName";
            this.tbCharsetName.Size = new System.Drawing.Size(382, 20);
            this.tbCharsetName.TabIndex = 40;
            this.SpriteEditorToolTips.SetToolTip(this.tbCharsetName, "Enter the name of the current character set");
            this.tbCharsetName.TextChanged += new System.EventHandler(this.TbCharsetName_TextChanged);
            // 
            // tileFlipVertical
            // 
            this.tileFlipVertical.Location = new System.Drawing.Point(181, 346);
            this.tileFlipVertical.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileFlipVertical.Name = "tileFlipVertical";
            this.tileFlipVertical.Size = new System.Drawing.Size(38, 28);
            this.tileFlipVertical.TabIndex = 36;
            this.tileFlipVertical.Text = "/\\|";
            this.SpriteEditorToolTips.SetToolTip(this.tileFlipVertical, "Mirror Tiles Top to Bottom");
            this.tileFlipVertical.UseVisualStyleBackColor = true;
            this.tileFlipVertical.Click += new System.EventHandler(this.TileFlipVertical_Click);
            // 
            // tileFlipHorizontal
            // 
            this.tileFlipHorizontal.Location = new System.Drawing.Point(136, 346);
            this.tileFlipHorizontal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileFlipHorizontal.Name = "tileFlipHorizontal";
            this.tileFlipHorizontal.Size = new System.Drawing.Size(38, 28);
            this.tileFlipHorizontal.TabIndex = 35;
            this.tileFlipHorizontal.Text = "<>";
            this.SpriteEditorToolTips.SetToolTip(this.tileFlipHorizontal, "Mirror Tiles Left to Right");
            this.tileFlipHorizontal.UseVisualStyleBackColor = true;
            this.tileFlipHorizontal.Click += new System.EventHandler(this.TileFlipHorizontal_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(129, 8);
            this.button3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(46, 28);
            this.button3.TabIndex = 34;
            this.button3.Text = "-90";
            this.SpriteEditorToolTips.SetToolTip(this.button3, "Rotate Tile Image 90 Degrees Counter Clockwise");
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(381, 8);
            this.button4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(46, 28);
            this.button4.TabIndex = 33;
            this.button4.Text = "+90";
            this.SpriteEditorToolTips.SetToolTip(this.button4, "Rotate Tile Image 90 Degrees Clockwise");
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(182, 8);
            this.button5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(46, 28);
            this.button5.TabIndex = 32;
            this.button5.Text = "-45";
            this.SpriteEditorToolTips.SetToolTip(this.button5, "Rotate Tile Image 45 Degrees Counter Clockwise");
            this.button5.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(326, 8);
            this.button6.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(46, 28);
            this.button6.TabIndex = 31;
            this.button6.Text = "+45";
            this.SpriteEditorToolTips.SetToolTip(this.button6, "Rotate Tile Image 45 Degrees Clockwise");
            this.button6.UseVisualStyleBackColor = true;
            // 
            // tileShiftRight
            // 
            this.tileShiftRight.Location = new System.Drawing.Point(438, 161);
            this.tileShiftRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileShiftRight.Name = "tileShiftRight";
            this.tileShiftRight.Size = new System.Drawing.Size(29, 38);
            this.tileShiftRight.TabIndex = 30;
            this.tileShiftRight.Text = ">";
            this.SpriteEditorToolTips.SetToolTip(this.tileShiftRight, "Move Tile Image Right");
            this.tileShiftRight.UseVisualStyleBackColor = true;
            this.tileShiftRight.Click += new System.EventHandler(this.TileShiftRight_Click);
            // 
            // tileShiftLeft
            // 
            this.tileShiftLeft.Location = new System.Drawing.Point(92, 161);
            this.tileShiftLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileShiftLeft.Name = "tileShiftLeft";
            this.tileShiftLeft.Size = new System.Drawing.Size(29, 38);
            this.tileShiftLeft.TabIndex = 29;
            this.tileShiftLeft.Text = "<";
            this.SpriteEditorToolTips.SetToolTip(this.tileShiftLeft, "Move Tile Image Left");
            this.tileShiftLeft.UseVisualStyleBackColor = true;
            this.tileShiftLeft.Click += new System.EventHandler(this.TileShiftLeft_Click);
            // 
            // tileShiftDown
            // 
            this.tileShiftDown.Location = new System.Drawing.Point(259, 346);
            this.tileShiftDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileShiftDown.Name = "tileShiftDown";
            this.tileShiftDown.Size = new System.Drawing.Size(38, 28);
            this.tileShiftDown.TabIndex = 28;
            this.tileShiftDown.Text = "\\/";
            this.SpriteEditorToolTips.SetToolTip(this.tileShiftDown, "Move Tile Image Down");
            this.tileShiftDown.UseVisualStyleBackColor = true;
            this.tileShiftDown.Click += new System.EventHandler(this.TileShiftDown_Click);
            // 
            // tileShiftUp
            // 
            this.tileShiftUp.Location = new System.Drawing.Point(259, 8);
            this.tileShiftUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tileShiftUp.Name = "tileShiftUp";
            this.tileShiftUp.Size = new System.Drawing.Size(38, 28);
            this.tileShiftUp.TabIndex = 27;
            this.tileShiftUp.Text = "/\\";
            this.SpriteEditorToolTips.SetToolTip(this.tileShiftUp, "Move Tile Image Up");
            this.tileShiftUp.UseVisualStyleBackColor = true;
            this.tileShiftUp.Click += new System.EventHandler(this.TileShiftUp_Click);
            // 
            // pbPasteBuffer
            // 
            this.pbPasteBuffer.Location = new System.Drawing.Point(1, 370);
            this.pbPasteBuffer.Margin = new System.Windows.Forms.Padding(2);
            this.pbPasteBuffer.Name = "pbPasteBuffer";
            this.pbPasteBuffer.Size = new System.Drawing.Size(84, 81);
            this.pbPasteBuffer.TabIndex = 64;
            this.pbPasteBuffer.TabStop = false;
            this.SpriteEditorToolTips.SetToolTip(this.pbPasteBuffer, "Preview at proper size");
            this.pbPasteBuffer.Paint += new System.Windows.Forms.PaintEventHandler(this.PbPasteBuffer_Paint);
            // 
            // shiftUp
            // 
            this.shiftUp.Location = new System.Drawing.Point(171, 5);
            this.shiftUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shiftUp.Name = "shiftUp";
            this.shiftUp.Size = new System.Drawing.Size(38, 28);
            this.shiftUp.TabIndex = 5;
            this.shiftUp.Text = "/\\";
            this.SpriteEditorToolTips.SetToolTip(this.shiftUp, "Shift Up One Pixel");
            this.shiftUp.UseVisualStyleBackColor = true;
            this.shiftUp.Click += new System.EventHandler(this.ShiftUp_Click);
            // 
            // shiftDown
            // 
            this.shiftDown.Location = new System.Drawing.Point(171, 344);
            this.shiftDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shiftDown.Name = "shiftDown";
            this.shiftDown.Size = new System.Drawing.Size(38, 28);
            this.shiftDown.TabIndex = 6;
            this.shiftDown.Text = "\\/";
            this.SpriteEditorToolTips.SetToolTip(this.shiftDown, "Shift Down One Pixel");
            this.shiftDown.UseVisualStyleBackColor = true;
            this.shiftDown.Click += new System.EventHandler(this.ShiftDown_Click);
            // 
            // shiftLeft
            // 
            this.shiftLeft.Location = new System.Drawing.Point(4, 159);
            this.shiftLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shiftLeft.Name = "shiftLeft";
            this.shiftLeft.Size = new System.Drawing.Size(29, 38);
            this.shiftLeft.TabIndex = 7;
            this.shiftLeft.Text = "<";
            this.SpriteEditorToolTips.SetToolTip(this.shiftLeft, "Shift Left One Pixel");
            this.shiftLeft.UseVisualStyleBackColor = true;
            this.shiftLeft.Click += new System.EventHandler(this.ShiftLeft_Click);
            // 
            // shiftRight
            // 
            this.shiftRight.Location = new System.Drawing.Point(348, 159);
            this.shiftRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.shiftRight.Name = "shiftRight";
            this.shiftRight.Size = new System.Drawing.Size(29, 38);
            this.shiftRight.TabIndex = 8;
            this.shiftRight.Text = ">";
            this.SpriteEditorToolTips.SetToolTip(this.shiftRight, "Shift Right One Pixel");
            this.shiftRight.UseVisualStyleBackColor = true;
            this.shiftRight.Click += new System.EventHandler(this.ShiftRight_Click);
            // 
            // rotateRight
            // 
            this.rotateRight.Location = new System.Drawing.Point(240, 5);
            this.rotateRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rotateRight.Name = "rotateRight";
            this.rotateRight.Size = new System.Drawing.Size(46, 28);
            this.rotateRight.TabIndex = 9;
            this.rotateRight.Text = "+45";
            this.SpriteEditorToolTips.SetToolTip(this.rotateRight, "Rotate 45 degrees clockwise");
            this.rotateRight.UseVisualStyleBackColor = true;
            this.rotateRight.Click += new System.EventHandler(this.RotateRight_Click);
            // 
            // rotateLeft
            // 
            this.rotateLeft.Location = new System.Drawing.Point(94, 5);
            this.rotateLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rotateLeft.Name = "rotateLeft";
            this.rotateLeft.Size = new System.Drawing.Size(46, 28);
            this.rotateLeft.TabIndex = 10;
            this.rotateLeft.Text = "-45";
            this.SpriteEditorToolTips.SetToolTip(this.rotateLeft, "Rotate 45 degrees anti-clockwise");
            this.rotateLeft.UseVisualStyleBackColor = true;
            this.rotateLeft.Click += new System.EventHandler(this.RotateLeft_Click);
            // 
            // rotateRight90
            // 
            this.rotateRight90.Location = new System.Drawing.Point(294, 5);
            this.rotateRight90.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rotateRight90.Name = "rotateRight90";
            this.rotateRight90.Size = new System.Drawing.Size(46, 28);
            this.rotateRight90.TabIndex = 11;
            this.rotateRight90.Text = "+90";
            this.SpriteEditorToolTips.SetToolTip(this.rotateRight90, "Rotate 90 degress clockwise");
            this.rotateRight90.UseVisualStyleBackColor = true;
            this.rotateRight90.Click += new System.EventHandler(this.RotateRight_Click);
            // 
            // rotateLeft90
            // 
            this.rotateLeft90.Location = new System.Drawing.Point(40, 5);
            this.rotateLeft90.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rotateLeft90.Name = "rotateLeft90";
            this.rotateLeft90.Size = new System.Drawing.Size(46, 28);
            this.rotateLeft90.TabIndex = 12;
            this.rotateLeft90.Text = "-90";
            this.SpriteEditorToolTips.SetToolTip(this.rotateLeft90, "Rotate 90 degress anti-clockwise");
            this.rotateLeft90.UseVisualStyleBackColor = true;
            this.rotateLeft90.Click += new System.EventHandler(this.RotateLeft_Click);
            // 
            // Hex
            // 
            this.Hex.BackColor = System.Drawing.Color.AntiqueWhite;
            this.Hex.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hex.Location = new System.Drawing.Point(998, 434);
            this.Hex.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Hex.Multiline = true;
            this.Hex.Name = "Hex";
            this.Hex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Hex.Size = new System.Drawing.Size(334, 209);
            this.Hex.TabIndex = 14;
            this.SpriteEditorToolTips.SetToolTip(this.Hex, "Current sprite data in assembly format, change the output format usng \'Output Mod" +
        "e\' to the left");
            this.Hex.WordWrap = false;
            this.Hex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Hex_KeyUp);
            // 
            // NewSprite
            // 
            this.NewSprite.Location = new System.Drawing.Point(921, 109);
            this.NewSprite.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.NewSprite.Name = "NewSprite";
            this.NewSprite.Size = new System.Drawing.Size(50, 29);
            this.NewSprite.TabIndex = 18;
            this.NewSprite.Text = "+";
            this.SpriteEditorToolTips.SetToolTip(this.NewSprite, "Add a new sprite to the sprite list");
            this.NewSprite.UseVisualStyleBackColor = true;
            this.NewSprite.Click += new System.EventHandler(this.NewSprite_Click);
            // 
            // ImportSprite
            // 
            this.ImportSprite.Location = new System.Drawing.Point(900, 611);
            this.ImportSprite.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ImportSprite.Name = "ImportSprite";
            this.ImportSprite.Size = new System.Drawing.Size(94, 29);
            this.ImportSprite.TabIndex = 20;
            this.ImportSprite.Text = "Import";
            this.SpriteEditorToolTips.SetToolTip(this.ImportSprite, "Import a sprite definition from the text in the \'Sprite Data\' section.\r\nThe forma" +
        "t of the data can be changed using the \'Output Mode\' section.");
            this.ImportSprite.UseVisualStyleBackColor = true;
            this.ImportSprite.Click += new System.EventHandler(this.ImportSprite_Click);
            // 
            // SpriteName
            // 
            this.SpriteName.Location = new System.Drawing.Point(94, 381);
            this.SpriteName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.SpriteName.Name = "SpriteName";
            this.SpriteName.Size = new System.Drawing.Size(245, 20);
            this.SpriteName.TabIndex = 22;
            this.SpriteEditorToolTips.SetToolTip(this.SpriteName, "Name of current sprite");
            this.SpriteName.TextChanged += new System.EventHandler(this.SpriteName_TextChanged);
            // 
            // mirrorLeftRight
            // 
            this.mirrorLeftRight.Location = new System.Drawing.Point(49, 344);
            this.mirrorLeftRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.mirrorLeftRight.Name = "mirrorLeftRight";
            this.mirrorLeftRight.Size = new System.Drawing.Size(38, 28);
            this.mirrorLeftRight.TabIndex = 24;
            this.mirrorLeftRight.Text = "<>";
            this.SpriteEditorToolTips.SetToolTip(this.mirrorLeftRight, "Flip/Mirror Horizontally");
            this.mirrorLeftRight.UseVisualStyleBackColor = true;
            this.mirrorLeftRight.Click += new System.EventHandler(this.MirrorLeftRight_Click);
            // 
            // mirrorUpDown
            // 
            this.mirrorUpDown.Location = new System.Drawing.Point(94, 344);
            this.mirrorUpDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.mirrorUpDown.Name = "mirrorUpDown";
            this.mirrorUpDown.Size = new System.Drawing.Size(38, 28);
            this.mirrorUpDown.TabIndex = 25;
            this.mirrorUpDown.Text = "/\\|";
            this.SpriteEditorToolTips.SetToolTip(this.mirrorUpDown, "Flip/Mirror Vertically");
            this.mirrorUpDown.UseVisualStyleBackColor = true;
            this.mirrorUpDown.Click += new System.EventHandler(this.MirrorUpDown_Click);
            // 
            // bMoveUp
            // 
            this.bMoveUp.Enabled = false;
            this.bMoveUp.Location = new System.Drawing.Point(921, 36);
            this.bMoveUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveUp.Name = "bMoveUp";
            this.bMoveUp.Size = new System.Drawing.Size(50, 29);
            this.bMoveUp.TabIndex = 32;
            this.bMoveUp.Text = "/\\";
            this.SpriteEditorToolTips.SetToolTip(this.bMoveUp, "Move the current sprite up the sprite list");
            this.bMoveUp.UseVisualStyleBackColor = true;
            this.bMoveUp.Click += new System.EventHandler(this.BMoveUp_Click);
            // 
            // bMoveDown
            // 
            this.bMoveDown.Enabled = false;
            this.bMoveDown.Location = new System.Drawing.Point(921, 72);
            this.bMoveDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveDown.Name = "bMoveDown";
            this.bMoveDown.Size = new System.Drawing.Size(50, 29);
            this.bMoveDown.TabIndex = 33;
            this.bMoveDown.Text = "\\/";
            this.SpriteEditorToolTips.SetToolTip(this.bMoveDown, "Move the current sprite down the sprite list");
            this.bMoveDown.UseVisualStyleBackColor = true;
            this.bMoveDown.Click += new System.EventHandler(this.BMoveDown_Click);
            // 
            // cbSpriteGroup
            // 
            this.cbSpriteGroup.FormattingEnabled = true;
            this.cbSpriteGroup.Location = new System.Drawing.Point(94, 412);
            this.cbSpriteGroup.Margin = new System.Windows.Forms.Padding(2);
            this.cbSpriteGroup.Name = "cbSpriteGroup";
            this.cbSpriteGroup.Size = new System.Drawing.Size(245, 21);
            this.cbSpriteGroup.TabIndex = 36;
            this.SpriteEditorToolTips.SetToolTip(this.cbSpriteGroup, "Enter or select a group for the current sprite");
            this.cbSpriteGroup.TextChanged += new System.EventHandler(this.CbSpriteGroup_TextChanged);
            // 
            // cbAnimationGroup
            // 
            this.cbAnimationGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnimationGroup.FormattingEnabled = true;
            this.cbAnimationGroup.Location = new System.Drawing.Point(998, 36);
            this.cbAnimationGroup.Margin = new System.Windows.Forms.Padding(2);
            this.cbAnimationGroup.Name = "cbAnimationGroup";
            this.cbAnimationGroup.Size = new System.Drawing.Size(288, 21);
            this.cbAnimationGroup.TabIndex = 37;
            this.SpriteEditorToolTips.SetToolTip(this.cbAnimationGroup, "Select current animation to display, make an animation by adding a sprite to a g" +
        "roup.  Each group will appear in this list");
            // 
            // upAnimationTiming
            // 
            this.upAnimationTiming.Location = new System.Drawing.Point(1052, 65);
            this.upAnimationTiming.Margin = new System.Windows.Forms.Padding(2);
            this.upAnimationTiming.Name = "upAnimationTiming";
            this.upAnimationTiming.Size = new System.Drawing.Size(100, 20);
            this.upAnimationTiming.TabIndex = 41;
            this.SpriteEditorToolTips.SetToolTip(this.upAnimationTiming, "Select the time between display each image in an animation");
            this.upAnimationTiming.ValueChanged += new System.EventHandler(this.UpAnimationTiming_ValueChanged);
            // 
            // CopyOutput
            // 
            this.CopyOutput.Location = new System.Drawing.Point(901, 575);
            this.CopyOutput.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CopyOutput.Name = "CopyOutput";
            this.CopyOutput.Size = new System.Drawing.Size(94, 29);
            this.CopyOutput.TabIndex = 42;
            this.CopyOutput.Text = "Copy Output";
            this.SpriteEditorToolTips.SetToolTip(this.CopyOutput, "Import a sprite definition from the text in the \'Sprite Data\' section.\r\nThe forma" +
        "t of the data can be changed using the \'Output Mode\' section.");
            this.CopyOutput.UseVisualStyleBackColor = true;
            this.CopyOutput.Click += new System.EventHandler(this.CopyOutput_Click);
            // 
            // invertSprite
            // 
            this.invertSprite.Location = new System.Drawing.Point(292, 344);
            this.invertSprite.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.invertSprite.Name = "invertSprite";
            this.invertSprite.Size = new System.Drawing.Size(38, 28);
            this.invertSprite.TabIndex = 43;
            this.invertSprite.Text = "><";
            this.SpriteEditorToolTips.SetToolTip(this.invertSprite, "Invert current layer");
            this.invertSprite.UseVisualStyleBackColor = true;
            this.invertSprite.Click += new System.EventHandler(this.invertSprite_Click);
            // 
            // charSetExportToClipboard
            // 
            this.charSetExportToClipboard.Location = new System.Drawing.Point(841, 572);
            this.charSetExportToClipboard.Margin = new System.Windows.Forms.Padding(2);
            this.charSetExportToClipboard.Name = "charSetExportToClipboard";
            this.charSetExportToClipboard.Size = new System.Drawing.Size(184, 28);
            this.charSetExportToClipboard.TabIndex = 68;
            this.charSetExportToClipboard.Text = "Export To Clipboard";
            this.SpriteEditorToolTips.SetToolTip(this.charSetExportToClipboard, "Import character set patterns and colours from raw assembly data");
            this.charSetExportToClipboard.UseVisualStyleBackColor = true;
            this.charSetExportToClipboard.Click += new System.EventHandler(this.charSetExportToClipboard_Click);
            // 
            // bNextCharacterSet
            // 
            this.bNextCharacterSet.Location = new System.Drawing.Point(514, 219);
            this.bNextCharacterSet.Margin = new System.Windows.Forms.Padding(2);
            this.bNextCharacterSet.Name = "bNextCharacterSet";
            this.bNextCharacterSet.Size = new System.Drawing.Size(49, 28);
            this.bNextCharacterSet.TabIndex = 50;
            this.bNextCharacterSet.Text = "Next";
            this.SpriteEditorToolTips.SetToolTip(this.bNextCharacterSet, "Move to the next character set");
            this.bNextCharacterSet.UseVisualStyleBackColor = true;
            this.bNextCharacterSet.Click += new System.EventHandler(this.BNextCharset_Click);
            // 
            // bPrevCharacterSet
            // 
            this.bPrevCharacterSet.Location = new System.Drawing.Point(15, 219);
            this.bPrevCharacterSet.Margin = new System.Windows.Forms.Padding(2);
            this.bPrevCharacterSet.Name = "bPrevCharacterSet";
            this.bPrevCharacterSet.Size = new System.Drawing.Size(49, 28);
            this.bPrevCharacterSet.TabIndex = 49;
            this.bPrevCharacterSet.Text = "Prev";
            this.SpriteEditorToolTips.SetToolTip(this.bPrevCharacterSet, "Move to the previous character set");
            this.bPrevCharacterSet.UseVisualStyleBackColor = true;
            this.bPrevCharacterSet.Click += new System.EventHandler(this.BPrevCharset_Click);
            // 
            // tbCurrentCharacterSet
            // 
            this.tbCurrentCharacterSet.Location = new System.Drawing.Point(81, 225);
            this.tbCurrentCharacterSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbCurrentCharacterSet.Name = "tbCurrentCharacterSet";
            this.tbCurrentCharacterSet.Size = new System.Drawing.Size(282, 20);
            this.tbCurrentCharacterSet.TabIndex = 48;
            this.SpriteEditorToolTips.SetToolTip(this.tbCurrentCharacterSet, "Enter the name of the current character set");
            // 
            // MoveTilePatternLeft
            // 
            this.MoveTilePatternLeft.Location = new System.Drawing.Point(1034, 586);
            this.MoveTilePatternLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MoveTilePatternLeft.Name = "MoveTilePatternLeft";
            this.MoveTilePatternLeft.Size = new System.Drawing.Size(29, 38);
            this.MoveTilePatternLeft.TabIndex = 69;
            this.MoveTilePatternLeft.Text = "<";
            this.SpriteEditorToolTips.SetToolTip(this.MoveTilePatternLeft, "Swap Tile Image Left");
            this.MoveTilePatternLeft.UseVisualStyleBackColor = true;
            this.MoveTilePatternLeft.Click += new System.EventHandler(this.MoveTilePatternLeft_Click);
            // 
            // MoveTilePatternUp
            // 
            this.MoveTilePatternUp.Location = new System.Drawing.Point(1070, 574);
            this.MoveTilePatternUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MoveTilePatternUp.Name = "MoveTilePatternUp";
            this.MoveTilePatternUp.Size = new System.Drawing.Size(38, 28);
            this.MoveTilePatternUp.TabIndex = 70;
            this.MoveTilePatternUp.Text = "/\\";
            this.SpriteEditorToolTips.SetToolTip(this.MoveTilePatternUp, "Swap Tile Image Up");
            this.MoveTilePatternUp.UseVisualStyleBackColor = true;
            this.MoveTilePatternUp.Click += new System.EventHandler(this.MoveTilePatternUp_Click);
            // 
            // MoveTilePatternDown
            // 
            this.MoveTilePatternDown.Location = new System.Drawing.Point(1070, 604);
            this.MoveTilePatternDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MoveTilePatternDown.Name = "MoveTilePatternDown";
            this.MoveTilePatternDown.Size = new System.Drawing.Size(38, 28);
            this.MoveTilePatternDown.TabIndex = 71;
            this.MoveTilePatternDown.Text = "\\/";
            this.SpriteEditorToolTips.SetToolTip(this.MoveTilePatternDown, "Swap Tile Image Down");
            this.MoveTilePatternDown.UseVisualStyleBackColor = true;
            this.MoveTilePatternDown.Click += new System.EventHandler(this.MoveTilePatternDown_Click);
            // 
            // MoveTilePatternRight
            // 
            this.MoveTilePatternRight.Location = new System.Drawing.Point(1115, 586);
            this.MoveTilePatternRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MoveTilePatternRight.Name = "MoveTilePatternRight";
            this.MoveTilePatternRight.Size = new System.Drawing.Size(29, 38);
            this.MoveTilePatternRight.TabIndex = 72;
            this.MoveTilePatternRight.Text = ">";
            this.SpriteEditorToolTips.SetToolTip(this.MoveTilePatternRight, "Swap Tile Image Right");
            this.MoveTilePatternRight.UseVisualStyleBackColor = true;
            this.MoveTilePatternRight.Click += new System.EventHandler(this.MoveTilePatternRight_Click);
            // 
            // prevSpriteSet
            // 
            this.prevSpriteSet.Location = new System.Drawing.Point(575, 5);
            this.prevSpriteSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.prevSpriteSet.Name = "prevSpriteSet";
            this.prevSpriteSet.Size = new System.Drawing.Size(38, 28);
            this.prevSpriteSet.TabIndex = 47;
            this.prevSpriteSet.Text = "<";
            this.SpriteEditorToolTips.SetToolTip(this.prevSpriteSet, "Flip/Mirror Horizontally");
            this.prevSpriteSet.UseVisualStyleBackColor = true;
            this.prevSpriteSet.Click += new System.EventHandler(this.prevSpriteSet_Click);
            // 
            // spriteSet
            // 
            this.spriteSet.Location = new System.Drawing.Point(620, 4);
            this.spriteSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spriteSet.Name = "spriteSet";
            this.spriteSet.Size = new System.Drawing.Size(216, 20);
            this.spriteSet.TabIndex = 48;
            this.SpriteEditorToolTips.SetToolTip(this.spriteSet, "Name of current sprite");
            this.spriteSet.TextChanged += new System.EventHandler(this.spriteSet_TextChanged);
            // 
            // nextSpriteSet
            // 
            this.nextSpriteSet.Location = new System.Drawing.Point(858, 5);
            this.nextSpriteSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nextSpriteSet.Name = "nextSpriteSet";
            this.nextSpriteSet.Size = new System.Drawing.Size(38, 28);
            this.nextSpriteSet.TabIndex = 49;
            this.nextSpriteSet.Text = ">";
            this.SpriteEditorToolTips.SetToolTip(this.nextSpriteSet, "Invert current layer");
            this.nextSpriteSet.UseVisualStyleBackColor = true;
            this.nextSpriteSet.Click += new System.EventHandler(this.nextSpriteSet_Click);
            // 
            // bClearCharSet
            // 
            this.bClearCharSet.Location = new System.Drawing.Point(1152, 575);
            this.bClearCharSet.Margin = new System.Windows.Forms.Padding(2);
            this.bClearCharSet.Name = "bClearCharSet";
            this.bClearCharSet.Size = new System.Drawing.Size(154, 28);
            this.bClearCharSet.TabIndex = 73;
            this.bClearCharSet.Text = "Clear Char Set";
            this.SpriteEditorToolTips.SetToolTip(this.bClearCharSet, "Import character set patterns and colours from raw assembly data");
            this.bClearCharSet.UseVisualStyleBackColor = true;
            this.bClearCharSet.Click += new System.EventHandler(this.bClearCharSet_Click);
            // 
            // tcTabs
            // 
            this.tcTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcTabs.Controls.Add(this.tpSprites);
            this.tcTabs.Controls.Add(this.tpCharSet);
            this.tcTabs.Controls.Add(this.tpScreenLayouts);
            this.tcTabs.Controls.Add(this.tpMusic);
            this.tcTabs.Location = new System.Drawing.Point(0, 0);
            this.tcTabs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(1350, 722);
            this.tcTabs.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tcTabs.TabIndex = 1;
            // 
            // tpSprites
            // 
            this.tpSprites.Controls.Add(this.panel1);
            this.tpSprites.Location = new System.Drawing.Point(4, 22);
            this.tpSprites.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpSprites.Name = "tpSprites";
            this.tpSprites.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpSprites.Size = new System.Drawing.Size(1342, 696);
            this.tpSprites.TabIndex = 0;
            this.tpSprites.Text = "Sprites";
            this.tpSprites.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.nextSpriteSet);
            this.panel1.Controls.Add(this.spriteSet);
            this.panel1.Controls.Add(this.prevSpriteSet);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.colourSelectionBackground);
            this.panel1.Controls.Add(this.pbMultiPreview);
            this.panel1.Controls.Add(this.invertSprite);
            this.panel1.Controls.Add(this.CopyOutput);
            this.panel1.Controls.Add(this.upAnimationTiming);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.pbAnimation);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cbAnimationGroup);
            this.panel1.Controls.Add(this.cbSpriteGroup);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bDelSprite);
            this.panel1.Controls.Add(this.bMoveDown);
            this.panel1.Controls.Add(this.bMoveUp);
            this.panel1.Controls.Add(this.cbDisplayMarkers);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.mirrorUpDown);
            this.panel1.Controls.Add(this.mirrorLeftRight);
            this.panel1.Controls.Add(this.lSpriteName);
            this.panel1.Controls.Add(this.SpriteName);
            this.panel1.Controls.Add(this.spriteList);
            this.panel1.Controls.Add(this.ImportSprite);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.NewSprite);
            this.panel1.Controls.Add(this.Hex);
            this.panel1.Controls.Add(this.rotateLeft90);
            this.panel1.Controls.Add(this.rotateRight90);
            this.panel1.Controls.Add(this.rotateLeft);
            this.panel1.Controls.Add(this.rotateRight);
            this.panel1.Controls.Add(this.shiftRight);
            this.panel1.Controls.Add(this.shiftLeft);
            this.panel1.Controls.Add(this.shiftDown);
            this.panel1.Controls.Add(this.shiftUp);
            this.panel1.Controls.Add(this.preview);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sprite);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1334, 688);
            this.panel1.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(22, 550);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 15);
            this.label15.TabIndex = 46;
            this.label15.Text = "Background Colour:";
            // 
            // pbMultiPreview
            // 
            this.pbMultiPreview.Location = new System.Drawing.Point(998, 204);
            this.pbMultiPreview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pbMultiPreview.Name = "pbMultiPreview";
            this.pbMultiPreview.Size = new System.Drawing.Size(264, 190);
            this.pbMultiPreview.TabIndex = 44;
            this.pbMultiPreview.TabStop = false;
            this.pbMultiPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbMultiPreview_Paint);
            this.pbMultiPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMultiPreview_MouseDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(998, 65);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 15);
            this.label5.TabIndex = 40;
            this.label5.Text = "Timing:";
            // 
            // pbAnimation
            // 
            this.pbAnimation.Location = new System.Drawing.Point(998, 100);
            this.pbAnimation.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbAnimation.Name = "pbAnimation";
            this.pbAnimation.Size = new System.Drawing.Size(166, 96);
            this.pbAnimation.TabIndex = 39;
            this.pbAnimation.TabStop = false;
            this.pbAnimation.Paint += new System.Windows.Forms.PaintEventHandler(this.PbAnimation_Paint);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(998, 15);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 15);
            this.label4.TabIndex = 38;
            this.label4.Text = "Animation";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 412);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 15);
            this.label1.TabIndex = 35;
            this.label1.Text = "Group";
            // 
            // bDelSprite
            // 
            this.bDelSprite.Location = new System.Drawing.Point(922, 146);
            this.bDelSprite.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bDelSprite.Name = "bDelSprite";
            this.bDelSprite.Size = new System.Drawing.Size(49, 29);
            this.bDelSprite.TabIndex = 34;
            this.bDelSprite.Text = "Del";
            this.bDelSprite.UseVisualStyleBackColor = true;
            this.bDelSprite.Click += new System.EventHandler(this.BDelSprite_Click);
            // 
            // cbDisplayMarkers
            // 
            this.cbDisplayMarkers.AutoSize = true;
            this.cbDisplayMarkers.Location = new System.Drawing.Point(15, 586);
            this.cbDisplayMarkers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbDisplayMarkers.Name = "cbDisplayMarkers";
            this.cbDisplayMarkers.Size = new System.Drawing.Size(194, 19);
            this.cbDisplayMarkers.TabIndex = 31;
            this.cbDisplayMarkers.Text = "Display 8x8 boundary markers";
            this.cbDisplayMarkers.UseVisualStyleBackColor = true;
            this.cbDisplayMarkers.CheckStateChanged += new System.EventHandler(this.CbDisplayMarkers_CheckStateChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MSXSpriteEditor.Properties.Resources.eye;
            this.pictureBox1.Location = new System.Drawing.Point(404, 269);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 125);
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // lSpriteName
            // 
            this.lSpriteName.AutoSize = true;
            this.lSpriteName.Location = new System.Drawing.Point(22, 381);
            this.lSpriteName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lSpriteName.Name = "lSpriteName";
            this.lSpriteName.Size = new System.Drawing.Size(44, 15);
            this.lSpriteName.TabIndex = 23;
            this.lSpriteName.Text = "Name:";
            // 
            // spriteList
            // 
            this.spriteList.HideSelection = false;
            this.spriteList.ItemHeight = 32;
            this.spriteList.Location = new System.Drawing.Point(575, 36);
            this.spriteList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spriteList.Name = "spriteList";
            this.spriteList.Size = new System.Drawing.Size(319, 603);
            this.spriteList.TabIndex = 21;
            this.spriteList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SpriteList_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(998, 405);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Sprite Data";
            // 
            // preview
            // 
            this.preview.Location = new System.Drawing.Point(380, 36);
            this.preview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(188, 209);
            this.preview.TabIndex = 4;
            this.preview.TabStop = false;
            this.preview.Paint += new System.Windows.Forms.PaintEventHandler(this.preview_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.colourSelection1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.designMode2);
            this.groupBox1.Controls.Add(this.designMode1);
            this.groupBox1.Location = new System.Drawing.Point(15, 450);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(462, 92);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Design Mode";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 55);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Colours:";
            // 
            // designMode2
            // 
            this.designMode2.AutoSize = true;
            this.designMode2.Location = new System.Drawing.Point(140, 25);
            this.designMode2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.designMode2.Name = "designMode2";
            this.designMode2.Size = new System.Drawing.Size(176, 19);
            this.designMode2.TabIndex = 1;
            this.designMode2.TabStop = true;
            this.designMode2.Text = "Two Colour (Double Sprite)";
            this.designMode2.UseVisualStyleBackColor = true;
            this.designMode2.CheckedChanged += new System.EventHandler(this.DesignMode1_CheckedChanged);
            // 
            // designMode1
            // 
            this.designMode1.AutoSize = true;
            this.designMode1.Location = new System.Drawing.Point(8, 25);
            this.designMode1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.designMode1.Name = "designMode1";
            this.designMode1.Size = new System.Drawing.Size(102, 19);
            this.designMode1.TabIndex = 0;
            this.designMode1.TabStop = true;
            this.designMode1.Text = "Single Colour";
            this.designMode1.UseVisualStyleBackColor = true;
            this.designMode1.CheckedChanged += new System.EventHandler(this.DesignMode1_CheckedChanged);
            // 
            // sprite
            // 
            this.sprite.Location = new System.Drawing.Point(40, 36);
            this.sprite.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.sprite.Name = "sprite";
            this.sprite.Size = new System.Drawing.Size(300, 300);
            this.sprite.TabIndex = 0;
            this.sprite.TabStop = false;
            this.sprite.Paint += new System.Windows.Forms.PaintEventHandler(this.Sprite_Paint);
            this.sprite.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Sprite_MouseDown);
            this.sprite.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sprite_MouseMove);
            this.sprite.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Sprite_MouseUp);
            // 
            // tpCharSet
            // 
            this.tpCharSet.Controls.Add(this.bClearCharSet);
            this.tpCharSet.Controls.Add(this.MoveTilePatternRight);
            this.tpCharSet.Controls.Add(this.MoveTilePatternDown);
            this.tpCharSet.Controls.Add(this.MoveTilePatternUp);
            this.tpCharSet.Controls.Add(this.MoveTilePatternLeft);
            this.tpCharSet.Controls.Add(this.charSetExportToClipboard);
            this.tpCharSet.Controls.Add(this.groupBox2);
            this.tpCharSet.Controls.Add(this.currentCharset);
            this.tpCharSet.Controls.Add(this.label7);
            this.tpCharSet.Controls.Add(this.pbPasteBuffer);
            this.tpCharSet.Controls.Add(this.pbPaste4);
            this.tpCharSet.Controls.Add(this.pbPaste3);
            this.tpCharSet.Controls.Add(this.pbPaste2);
            this.tpCharSet.Controls.Add(this.pbPaste1);
            this.tpCharSet.Controls.Add(this.pbCopy4);
            this.tpCharSet.Controls.Add(this.pbCopy2);
            this.tpCharSet.Controls.Add(this.pbCopy3);
            this.tpCharSet.Controls.Add(this.pbCopy1);
            this.tpCharSet.Controls.Add(this.lTileTitle);
            this.tpCharSet.Controls.Add(this.tbTileTitle);
            this.tpCharSet.Controls.Add(this.rbTile4);
            this.tpCharSet.Controls.Add(this.rbTile3);
            this.tpCharSet.Controls.Add(this.rbTile2);
            this.tpCharSet.Controls.Add(this.rbTile1);
            this.tpCharSet.Controls.Add(this.charSetImportFromClipboard);
            this.tpCharSet.Controls.Add(this.bGetFromTable);
            this.tpCharSet.Controls.Add(this.bSendToTable);
            this.tpCharSet.Controls.Add(this.bNextCharset);
            this.tpCharSet.Controls.Add(this.bPrevCharset);
            this.tpCharSet.Controls.Add(this.pbRowColoursLeft);
            this.tpCharSet.Controls.Add(this.pbRowColoursRight);
            this.tpCharSet.Controls.Add(this.pbSample);
            this.tpCharSet.Controls.Add(this.pbCurrentPatterns);
            this.tpCharSet.Controls.Add(this.tbCharsetName);
            this.tpCharSet.Controls.Add(this.lCharName);
            this.tpCharSet.Controls.Add(this.tileFlipVertical);
            this.tpCharSet.Controls.Add(this.tileFlipHorizontal);
            this.tpCharSet.Controls.Add(this.button3);
            this.tpCharSet.Controls.Add(this.button4);
            this.tpCharSet.Controls.Add(this.button5);
            this.tpCharSet.Controls.Add(this.button6);
            this.tpCharSet.Controls.Add(this.tileShiftRight);
            this.tpCharSet.Controls.Add(this.tileShiftLeft);
            this.tpCharSet.Controls.Add(this.tileShiftDown);
            this.tpCharSet.Controls.Add(this.tileShiftUp);
            this.tpCharSet.Controls.Add(this.characterEdit);
            this.tpCharSet.Location = new System.Drawing.Point(4, 22);
            this.tpCharSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpCharSet.Name = "tpCharSet";
            this.tpCharSet.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpCharSet.Size = new System.Drawing.Size(1342, 700);
            this.tpCharSet.TabIndex = 1;
            this.tpCharSet.Text = "Character Sets";
            this.tpCharSet.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pbClipboardPreview);
            this.groupBox2.Location = new System.Drawing.Point(98, 386);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(1);
            this.groupBox2.Size = new System.Drawing.Size(551, 226);
            this.groupBox2.TabIndex = 67;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Graphics Clipboard Preview";
            // 
            // pbClipboardPreview
            // 
            this.pbClipboardPreview.Location = new System.Drawing.Point(11, 28);
            this.pbClipboardPreview.Margin = new System.Windows.Forms.Padding(1);
            this.pbClipboardPreview.Name = "pbClipboardPreview";
            this.pbClipboardPreview.Size = new System.Drawing.Size(530, 188);
            this.pbClipboardPreview.TabIndex = 66;
            this.pbClipboardPreview.TabStop = false;
            this.pbClipboardPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbClipboardPreview_Paint);
            // 
            // currentCharset
            // 
            this.currentCharset.HideSelection = false;
            this.currentCharset.Location = new System.Drawing.Point(652, 40);
            this.currentCharset.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.currentCharset.Name = "currentCharset";
            this.currentCharset.OwnerDraw = true;
            this.currentCharset.Size = new System.Drawing.Size(653, 528);
            this.currentCharset.SmallImageList = this.ilPatternTableSmall;
            this.currentCharset.TabIndex = 38;
            this.currentCharset.TileSize = new System.Drawing.Size(80, 48);
            this.currentCharset.UseCompatibleStateImageBehavior = false;
            this.currentCharset.View = System.Windows.Forms.View.Tile;
            this.currentCharset.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.CurrentCharset_DrawItem);
            this.currentCharset.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.CurrentCharset_ItemSelectionChanged);
            // 
            // ilPatternTableSmall
            // 
            this.ilPatternTableSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilPatternTableSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.ilPatternTableSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 345);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 15);
            this.label7.TabIndex = 65;
            this.label7.Text = "Paste Buffer";
            // 
            // lTileTitle
            // 
            this.lTileTitle.AutoSize = true;
            this.lTileTitle.Location = new System.Drawing.Point(305, 352);
            this.lTileTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lTileTitle.Name = "lTileTitle";
            this.lTileTitle.Size = new System.Drawing.Size(66, 15);
            this.lTileTitle.TabIndex = 55;
            this.lTileTitle.Text = "Tile # Title:";
            // 
            // lCharName
            // 
            this.lCharName.AutoSize = true;
            this.lCharName.Location = new System.Drawing.Point(702, 14);
            this.lCharName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCharName.Name = "lCharName";
            this.lCharName.Size = new System.Drawing.Size(118, 15);
            this.lCharName.TabIndex = 39;
            this.lCharName.Text = "Character Set Name";
            // 
            // characterEdit
            // 
            this.characterEdit.Location = new System.Drawing.Point(129, 39);
            this.characterEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.characterEdit.Name = "characterEdit";
            this.characterEdit.Size = new System.Drawing.Size(300, 300);
            this.characterEdit.TabIndex = 26;
            this.characterEdit.TabStop = false;
            this.characterEdit.Paint += new System.Windows.Forms.PaintEventHandler(this.characterEdit_Paint);
            this.characterEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CharacterEdit_MouseDown);
            this.characterEdit.MouseEnter += new System.EventHandler(this.CharacterEdit_MouseEnter);
            this.characterEdit.MouseLeave += new System.EventHandler(this.CharacterEdit_MouseLeave);
            this.characterEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CharacterEdit_MouseMove);
            this.characterEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CharacterEdit_MouseUp);
            // 
            // tpScreenLayouts
            // 
            this.tpScreenLayouts.Controls.Add(this.exportScreenShot);
            this.tpScreenLayouts.Controls.Add(this.bMoveScreenRight);
            this.tpScreenLayouts.Controls.Add(this.bMoveScreenLeft);
            this.tpScreenLayouts.Controls.Add(this.bMoveScreenDown);
            this.tpScreenLayouts.Controls.Add(this.bMoveScreenUp);
            this.tpScreenLayouts.Controls.Add(this.bFullScreenEditor);
            this.tpScreenLayouts.Controls.Add(this.bScreenLayoutImport);
            this.tpScreenLayouts.Controls.Add(this.label14);
            this.tpScreenLayouts.Controls.Add(this.cbTilesetBlock2);
            this.tpScreenLayouts.Controls.Add(this.label13);
            this.tpScreenLayouts.Controls.Add(this.cbTilesetBlock1);
            this.tpScreenLayouts.Controls.Add(this.label12);
            this.tpScreenLayouts.Controls.Add(this.cbTilesetBlock0);
            this.tpScreenLayouts.Controls.Add(this.pbTilePreview);
            this.tpScreenLayouts.Controls.Add(this.label11);
            this.tpScreenLayouts.Controls.Add(this.lCurrentScreenTile);
            this.tpScreenLayouts.Controls.Add(this.cbDisplayScreenLayoutGrid);
            this.tpScreenLayouts.Controls.Add(this.pbScreenLayout);
            this.tpScreenLayouts.Controls.Add(this.lvCurrentCharacterSet);
            this.tpScreenLayouts.Controls.Add(this.bDelScreenLayout);
            this.tpScreenLayouts.Controls.Add(this.bNextCharacterSet);
            this.tpScreenLayouts.Controls.Add(this.bPrevCharacterSet);
            this.tpScreenLayouts.Controls.Add(this.label9);
            this.tpScreenLayouts.Controls.Add(this.tbCurrentCharacterSet);
            this.tpScreenLayouts.Controls.Add(this.bAddScreenLayout);
            this.tpScreenLayouts.Controls.Add(this.lbScreenLayouts);
            this.tpScreenLayouts.Controls.Add(this.tbScreenLayoutName);
            this.tpScreenLayouts.Controls.Add(this.label10);
            this.tpScreenLayouts.Location = new System.Drawing.Point(4, 22);
            this.tpScreenLayouts.Margin = new System.Windows.Forms.Padding(2);
            this.tpScreenLayouts.Name = "tpScreenLayouts";
            this.tpScreenLayouts.Padding = new System.Windows.Forms.Padding(2);
            this.tpScreenLayouts.Size = new System.Drawing.Size(1342, 700);
            this.tpScreenLayouts.TabIndex = 3;
            this.tpScreenLayouts.Text = "Screen Layouts";
            this.tpScreenLayouts.UseVisualStyleBackColor = true;
            // 
            // exportScreenShot
            // 
            this.exportScreenShot.Location = new System.Drawing.Point(1078, 606);
            this.exportScreenShot.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.exportScreenShot.Name = "exportScreenShot";
            this.exportScreenShot.Size = new System.Drawing.Size(149, 29);
            this.exportScreenShot.TabIndex = 70;
            this.exportScreenShot.Text = "Export Screen Shot";
            this.exportScreenShot.UseVisualStyleBackColor = true;
            this.exportScreenShot.Click += new System.EventHandler(this.exportScreenShot_Click);
            // 
            // bMoveScreenRight
            // 
            this.bMoveScreenRight.Location = new System.Drawing.Point(701, 565);
            this.bMoveScreenRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveScreenRight.Name = "bMoveScreenRight";
            this.bMoveScreenRight.Size = new System.Drawing.Size(40, 29);
            this.bMoveScreenRight.TabIndex = 69;
            this.bMoveScreenRight.Text = ">";
            this.bMoveScreenRight.UseVisualStyleBackColor = true;
            this.bMoveScreenRight.Click += new System.EventHandler(this.bMoveScreenRight_Click);
            // 
            // bMoveScreenLeft
            // 
            this.bMoveScreenLeft.Location = new System.Drawing.Point(606, 565);
            this.bMoveScreenLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveScreenLeft.Name = "bMoveScreenLeft";
            this.bMoveScreenLeft.Size = new System.Drawing.Size(40, 29);
            this.bMoveScreenLeft.TabIndex = 68;
            this.bMoveScreenLeft.Text = "<";
            this.bMoveScreenLeft.UseVisualStyleBackColor = true;
            this.bMoveScreenLeft.Click += new System.EventHandler(this.bMoveScreenLeft_Click);
            // 
            // bMoveScreenDown
            // 
            this.bMoveScreenDown.Location = new System.Drawing.Point(654, 592);
            this.bMoveScreenDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveScreenDown.Name = "bMoveScreenDown";
            this.bMoveScreenDown.Size = new System.Drawing.Size(40, 29);
            this.bMoveScreenDown.TabIndex = 67;
            this.bMoveScreenDown.Text = "\\/";
            this.bMoveScreenDown.UseVisualStyleBackColor = true;
            this.bMoveScreenDown.Click += new System.EventHandler(this.bMoveScreenDown_Click);
            // 
            // bMoveScreenUp
            // 
            this.bMoveScreenUp.Location = new System.Drawing.Point(654, 535);
            this.bMoveScreenUp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bMoveScreenUp.Name = "bMoveScreenUp";
            this.bMoveScreenUp.Size = new System.Drawing.Size(40, 29);
            this.bMoveScreenUp.TabIndex = 66;
            this.bMoveScreenUp.Text = "/\\";
            this.bMoveScreenUp.UseVisualStyleBackColor = true;
            this.bMoveScreenUp.Click += new System.EventHandler(this.bMoveScreenUp_Click);
            // 
            // bFullScreenEditor
            // 
            this.bFullScreenEditor.Location = new System.Drawing.Point(1078, 569);
            this.bFullScreenEditor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bFullScreenEditor.Name = "bFullScreenEditor";
            this.bFullScreenEditor.Size = new System.Drawing.Size(149, 29);
            this.bFullScreenEditor.TabIndex = 65;
            this.bFullScreenEditor.Text = "Full Screen Editor";
            this.bFullScreenEditor.UseVisualStyleBackColor = true;
            this.bFullScreenEditor.Click += new System.EventHandler(this.bFullScreenEditor_Click);
            // 
            // bScreenLayoutImport
            // 
            this.bScreenLayoutImport.Location = new System.Drawing.Point(1078, 535);
            this.bScreenLayoutImport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bScreenLayoutImport.Name = "bScreenLayoutImport";
            this.bScreenLayoutImport.Size = new System.Drawing.Size(149, 29);
            this.bScreenLayoutImport.TabIndex = 64;
            this.bScreenLayoutImport.Text = "Import From Clipboard";
            this.bScreenLayoutImport.UseVisualStyleBackColor = true;
            this.bScreenLayoutImport.Click += new System.EventHandler(this.bScreenLayoutImport_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(328, 152);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(86, 15);
            this.label14.TabIndex = 63;
            this.label14.Text = "Tileset Block 2";
            // 
            // cbTilesetBlock2
            // 
            this.cbTilesetBlock2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTilesetBlock2.FormattingEnabled = true;
            this.cbTilesetBlock2.Location = new System.Drawing.Point(328, 174);
            this.cbTilesetBlock2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbTilesetBlock2.Name = "cbTilesetBlock2";
            this.cbTilesetBlock2.Size = new System.Drawing.Size(234, 21);
            this.cbTilesetBlock2.TabIndex = 62;
            this.cbTilesetBlock2.SelectedIndexChanged += new System.EventHandler(this.cbTilesetBlock2_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(328, 101);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 15);
            this.label13.TabIndex = 61;
            this.label13.Text = "Tileset Block 1";
            // 
            // cbTilesetBlock1
            // 
            this.cbTilesetBlock1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTilesetBlock1.FormattingEnabled = true;
            this.cbTilesetBlock1.Location = new System.Drawing.Point(328, 122);
            this.cbTilesetBlock1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbTilesetBlock1.Name = "cbTilesetBlock1";
            this.cbTilesetBlock1.Size = new System.Drawing.Size(234, 21);
            this.cbTilesetBlock1.TabIndex = 60;
            this.cbTilesetBlock1.SelectedIndexChanged += new System.EventHandler(this.cbTilesetBlock1_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(328, 50);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 15);
            this.label12.TabIndex = 59;
            this.label12.Text = "Tileset Block 0";
            // 
            // cbTilesetBlock0
            // 
            this.cbTilesetBlock0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTilesetBlock0.FormattingEnabled = true;
            this.cbTilesetBlock0.Location = new System.Drawing.Point(328, 71);
            this.cbTilesetBlock0.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbTilesetBlock0.Name = "cbTilesetBlock0";
            this.cbTilesetBlock0.Size = new System.Drawing.Size(234, 21);
            this.cbTilesetBlock0.TabIndex = 58;
            this.cbTilesetBlock0.SelectedIndexChanged += new System.EventHandler(this.cbTilesetBlock0_SelectedIndexChanged);
            // 
            // pbTilePreview
            // 
            this.pbTilePreview.Location = new System.Drawing.Point(992, 545);
            this.pbTilePreview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pbTilePreview.Name = "pbTilePreview";
            this.pbTilePreview.Size = new System.Drawing.Size(76, 76);
            this.pbTilePreview.TabIndex = 57;
            this.pbTilePreview.TabStop = false;
            this.pbTilePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbTilePreview_Paint);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(768, 539);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 15);
            this.label11.TabIndex = 56;
            this.label11.Text = "Current Tile:";
            // 
            // lCurrentScreenTile
            // 
            this.lCurrentScreenTile.AutoSize = true;
            this.lCurrentScreenTile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lCurrentScreenTile.Location = new System.Drawing.Point(870, 539);
            this.lCurrentScreenTile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lCurrentScreenTile.Name = "lCurrentScreenTile";
            this.lCurrentScreenTile.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lCurrentScreenTile.Size = new System.Drawing.Size(2, 17);
            this.lCurrentScreenTile.TabIndex = 55;
            // 
            // cbDisplayScreenLayoutGrid
            // 
            this.cbDisplayScreenLayoutGrid.AutoSize = true;
            this.cbDisplayScreenLayoutGrid.Location = new System.Drawing.Point(768, 561);
            this.cbDisplayScreenLayoutGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbDisplayScreenLayoutGrid.Name = "cbDisplayScreenLayoutGrid";
            this.cbDisplayScreenLayoutGrid.Size = new System.Drawing.Size(173, 19);
            this.cbDisplayScreenLayoutGrid.TabIndex = 54;
            this.cbDisplayScreenLayoutGrid.Text = "Display grid lines over tiles";
            this.cbDisplayScreenLayoutGrid.UseVisualStyleBackColor = true;
            this.cbDisplayScreenLayoutGrid.CheckedChanged += new System.EventHandler(this.cbDisplayScreenLayoutGrid_CheckedChanged);
            // 
            // pbScreenLayout
            // 
            this.pbScreenLayout.Location = new System.Drawing.Point(586, 20);
            this.pbScreenLayout.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbScreenLayout.Name = "pbScreenLayout";
            this.pbScreenLayout.Size = new System.Drawing.Size(640, 508);
            this.pbScreenLayout.TabIndex = 53;
            this.pbScreenLayout.TabStop = false;
            this.pbScreenLayout.Paint += new System.Windows.Forms.PaintEventHandler(this.pbScreenLayout_Paint);
            this.pbScreenLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbScreenLayout_MouseDown);
            this.pbScreenLayout.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbScreenLayout_MouseMove);
            // 
            // lvCurrentCharacterSet
            // 
            this.lvCurrentCharacterSet.HideSelection = false;
            this.lvCurrentCharacterSet.Location = new System.Drawing.Point(15, 254);
            this.lvCurrentCharacterSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lvCurrentCharacterSet.Name = "lvCurrentCharacterSet";
            this.lvCurrentCharacterSet.OwnerDraw = true;
            this.lvCurrentCharacterSet.Size = new System.Drawing.Size(549, 342);
            this.lvCurrentCharacterSet.SmallImageList = this.ilPatternTableSmall;
            this.lvCurrentCharacterSet.TabIndex = 52;
            this.lvCurrentCharacterSet.TileSize = new System.Drawing.Size(80, 48);
            this.lvCurrentCharacterSet.UseCompatibleStateImageBehavior = false;
            this.lvCurrentCharacterSet.View = System.Windows.Forms.View.Tile;
            this.lvCurrentCharacterSet.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvCurrentCharacterSet_DrawItem);
            // 
            // bDelScreenLayout
            // 
            this.bDelScreenLayout.Enabled = false;
            this.bDelScreenLayout.Location = new System.Drawing.Point(272, 132);
            this.bDelScreenLayout.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bDelScreenLayout.Name = "bDelScreenLayout";
            this.bDelScreenLayout.Size = new System.Drawing.Size(48, 29);
            this.bDelScreenLayout.TabIndex = 51;
            this.bDelScreenLayout.Text = "Del";
            this.bDelScreenLayout.UseVisualStyleBackColor = true;
            this.bDelScreenLayout.Click += new System.EventHandler(this.bDelScreenLayout_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(78, 204);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 15);
            this.label9.TabIndex = 47;
            this.label9.Text = "Character Set Name";
            // 
            // bAddScreenLayout
            // 
            this.bAddScreenLayout.Location = new System.Drawing.Point(272, 79);
            this.bAddScreenLayout.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bAddScreenLayout.Name = "bAddScreenLayout";
            this.bAddScreenLayout.Size = new System.Drawing.Size(48, 29);
            this.bAddScreenLayout.TabIndex = 5;
            this.bAddScreenLayout.Text = "+";
            this.bAddScreenLayout.UseVisualStyleBackColor = true;
            this.bAddScreenLayout.Click += new System.EventHandler(this.bAddScreenLayout_Click);
            // 
            // lbScreenLayouts
            // 
            this.lbScreenLayouts.FormattingEnabled = true;
            this.lbScreenLayouts.Location = new System.Drawing.Point(15, 50);
            this.lbScreenLayouts.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lbScreenLayouts.Name = "lbScreenLayouts";
            this.lbScreenLayouts.Size = new System.Drawing.Size(249, 95);
            this.lbScreenLayouts.TabIndex = 4;
            this.lbScreenLayouts.SelectedIndexChanged += new System.EventHandler(this.lbScreenLayouts_SelectedIndexChanged);
            // 
            // tbScreenLayoutName
            // 
            this.tbScreenLayoutName.Location = new System.Drawing.Point(154, 20);
            this.tbScreenLayoutName.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbScreenLayoutName.Name = "tbScreenLayoutName";
            this.tbScreenLayoutName.Size = new System.Drawing.Size(252, 20);
            this.tbScreenLayoutName.TabIndex = 3;
            this.tbScreenLayoutName.TextChanged += new System.EventHandler(this.tbScreenLayoutName_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 20);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(125, 15);
            this.label10.TabIndex = 2;
            this.label10.Text = "Screen Layout Name:";
            // 
            // tpMusic
            // 
            this.tpMusic.Controls.Add(this.label8);
            this.tpMusic.Controls.Add(this.pbDrawSound);
            this.tpMusic.Controls.Add(this.pictureBox2);
            this.tpMusic.Controls.Add(this.bPlayMusic);
            this.tpMusic.Controls.Add(this.label6);
            this.tpMusic.Controls.Add(this.cbDemoMusic);
            this.tpMusic.Location = new System.Drawing.Point(4, 22);
            this.tpMusic.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpMusic.Name = "tpMusic";
            this.tpMusic.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpMusic.Size = new System.Drawing.Size(1342, 700);
            this.tpMusic.TabIndex = 2;
            this.tpMusic.Text = "Music";
            this.tpMusic.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 72);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 15);
            this.label8.TabIndex = 5;
            this.label8.Text = "Draw Sound";
            // 
            // pbDrawSound
            // 
            this.pbDrawSound.Location = new System.Drawing.Point(15, 94);
            this.pbDrawSound.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pbDrawSound.Name = "pbDrawSound";
            this.pbDrawSound.Size = new System.Drawing.Size(568, 251);
            this.pbDrawSound.TabIndex = 4;
            this.pbDrawSound.TabStop = false;
            this.pbDrawSound.Paint += new System.Windows.Forms.PaintEventHandler(this.PbDrawSound_Paint);
            this.pbDrawSound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbDrawSound_MouseDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(68, 34);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // bPlayMusic
            // 
            this.bPlayMusic.Location = new System.Drawing.Point(410, 38);
            this.bPlayMusic.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bPlayMusic.Name = "bPlayMusic";
            this.bPlayMusic.Size = new System.Drawing.Size(94, 29);
            this.bPlayMusic.TabIndex = 2;
            this.bPlayMusic.Text = "Play Music";
            this.bPlayMusic.UseVisualStyleBackColor = true;
            this.bPlayMusic.Click += new System.EventHandler(this.BPlayMusic_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 41);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "Select Demo:";
            // 
            // cbDemoMusic
            // 
            this.cbDemoMusic.FormattingEnabled = true;
            this.cbDemoMusic.Location = new System.Drawing.Point(132, 38);
            this.cbDemoMusic.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbDemoMusic.Name = "cbDemoMusic";
            this.cbDemoMusic.Size = new System.Drawing.Size(248, 21);
            this.cbDemoMusic.TabIndex = 0;
            // 
            // ilPatternTableLarge
            // 
            this.ilPatternTableLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilPatternTableLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ilPatternTableLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuMain
            // 
            this.menuMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuMain.Size = new System.Drawing.Size(1350, 30);
            this.menuMain.TabIndex = 2;
            this.menuMain.Text = "menuStrip1";
            this.menuMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MenuMain_KeyUp);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem2,
            this.toolStripSeparator5,
            this.OptionsToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem,
            this.toolStripSeparator3,
            this.recentFilesToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(46, 28);
            this.toolStripMenuItem1.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.loadToolStripMenuItem.Text = "&Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.LoadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(194, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ImportICVGMFile});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(197, 26);
            this.toolStripMenuItem2.Text = "Import";
            // 
            // ImportICVGMFile
            // 
            this.ImportICVGMFile.Name = "ImportICVGMFile";
            this.ImportICVGMFile.Size = new System.Drawing.Size(202, 26);
            this.ImportICVGMFile.Text = "ICVGM (Dat File)";
            this.ImportICVGMFile.Click += new System.EventHandler(this.ImportICVGMFile_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(194, 6);
            // 
            // OptionsToolStripMenuItem
            // 
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OptionsToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.OptionsToolStripMenuItem.Text = "&Options";
            this.OptionsToolStripMenuItem.Click += new System.EventHandler(this.OptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(194, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(194, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem});
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(197, 26);
            this.recentFilesToolStripMenuItem.Text = "Recent Files...";
            this.recentFilesToolStripMenuItem.DropDownOpening += new System.EventHandler(this.recentFilesToolStripMenuItem_DropDownOpening);
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            this.noneToolStripMenuItem.Size = new System.Drawing.Size(135, 26);
            this.noneToolStripMenuItem.Text = "(none)";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.toolStripSeparator1,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(49, 28);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(180, 26);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(180, 26);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(180, 26);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(55, 28);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(133, 26);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // statusBar
            // 
            this.statusBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyright,
            this.tsLink,
            this.tsVersion,
            this.tsPatreon});
            this.statusBar.Location = new System.Drawing.Point(0, 752);
            this.statusBar.Name = "statusBar";
            this.statusBar.Padding = new System.Windows.Forms.Padding(1, 0, 18, 0);
            this.statusBar.Size = new System.Drawing.Size(1350, 26);
            this.statusBar.TabIndex = 3;
            // 
            // tsCopyright
            // 
            this.tsCopyright.Name = "tsCopyright";
            this.tsCopyright.Size = new System.Drawing.Size(216, 20);
            this.tsCopyright.Text = "(C) 2014-25 Retro Pixel Works";
            // 
            // tsLink
            // 
            this.tsLink.IsLink = true;
            this.tsLink.Name = "tsLink";
            this.tsLink.Size = new System.Drawing.Size(237, 20);
            this.tsLink.Text = "https://www.retropixelworks.example";
            this.tsLink.Click += new System.EventHandler(this.tsLink_Click);
            // 
            // tsVersion
            // 
            this.tsVersion.Name = "tsVersion";
            this.tsVersion.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.tsVersion.Size = new System.Drawing.Size(210, 20);
            this.tsVersion.Text = "Version: 1.00.00";
            // 
            // tsPatreon
            // 
            this.tsPatreon.IsLink = true;
            this.tsPatreon.Name = "tsPatreon";
            this.tsPatreon.Size = new System.Drawing.Size(303, 20);
            this.tsPatreon.Text = "https://www.patreon.com/retropixelworks";
            this.tsPatreon.Click += new System.EventHandler(this.tsPatreon_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tcTabs);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1350, 722);
            this.panel2.TabIndex = 4;
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 1000;
            this.animationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // tSound
            // 
            this.tSound.Interval = 20;
            this.tSound.Tick += new System.EventHandler(this.TSound_Tick);
            // 
            // ttScreenLayout
            // 
            this.ttScreenLayout.AutoPopDelay = 5000;
            this.ttScreenLayout.InitialDelay = 400;
            this.ttScreenLayout.ReshowDelay = 50;
            // 
            // colourSelectionBackground
            // 
            this.colourSelectionBackground.ColourSelectionWindowLocation = new System.Drawing.Point(0, 0);
            this.colourSelectionBackground.Location = new System.Drawing.Point(185, 551);
            this.colourSelectionBackground.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.colourSelectionBackground.MinimumSize = new System.Drawing.Size(30, 25);
            this.colourSelectionBackground.Name = "colourSelectionBackground";
            this.colourSelectionBackground.SelectedColour = MSXControls.MSXColour.ColourName.White;
            this.colourSelectionBackground.Size = new System.Drawing.Size(168, 25);
            this.colourSelectionBackground.TabIndex = 45;
            this.SpriteEditorToolTips.SetToolTip(this.colourSelectionBackground, "Single click to set as the current colour, double click to change the colour");
            this.colourSelectionBackground.ColourChanged += new MSXControls.ColourSelection.ColourChangedDelegate(this.colourSelectionBackground_ColourChanged);
            // 
            // colourSelection1
            // 
            this.colourSelection1.ColourSelectionWindowLocation = new System.Drawing.Point(0, 0);
            this.colourSelection1.Location = new System.Drawing.Point(72, 55);
            this.colourSelection1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.colourSelection1.MinimumSize = new System.Drawing.Size(30, 25);
            this.colourSelection1.Name = "colourSelection1";
            this.colourSelection1.SelectedColour = MSXControls.MSXColour.ColourName.Black;
            this.colourSelection1.Size = new System.Drawing.Size(168, 25);
            this.colourSelection1.TabIndex = 3;
            this.SpriteEditorToolTips.SetToolTip(this.colourSelection1, "Single click to set as the current colour, double click to change the colour");
            this.colourSelection1.ColourClicked += new MSXControls.ColourSelection.ColourClickedDelegate(this.ColourSelection1_ColourClicked);
            this.colourSelection1.ColourChanged += new MSXControls.ColourSelection.ColourChangedDelegate(this.ColourSelection1_ColourChanged);
            // 
            // EditSprite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1350, 778);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "EditSprite";
            this.Text = "MSX/Coleco Sprite & Character Set Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditSprite_FormClosing);
            this.Load += new System.EventHandler(this.EditSprite_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPaste1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRowColoursLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRowColoursRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentPatterns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPasteBuffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upAnimationTiming)).EndInit();
            this.tcTabs.ResumeLayout(false);
            this.tpSprites.ResumeLayout(false);
            this.tpSprites.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultiPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sprite)).EndInit();
            this.tpCharSet.ResumeLayout(false);
            this.tpCharSet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbClipboardPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.characterEdit)).EndInit();
            this.tpScreenLayouts.ResumeLayout(false);
            this.tpScreenLayouts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTilePreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScreenLayout)).EndInit();
            this.tpMusic.ResumeLayout(false);
            this.tpMusic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip SpriteEditorToolTips;
        private System.Windows.Forms.PictureBox pbPaste4;
        private System.Windows.Forms.PictureBox pbPaste3;
        private System.Windows.Forms.PictureBox pbPaste2;
        private System.Windows.Forms.PictureBox pbPaste1;
        private System.Windows.Forms.PictureBox pbCopy4;
        private System.Windows.Forms.PictureBox pbCopy2;
        private System.Windows.Forms.PictureBox pbCopy3;
        private System.Windows.Forms.PictureBox pbCopy1;
        private System.Windows.Forms.TextBox tbTileTitle;
        private System.Windows.Forms.RadioButton rbTile4;
        private System.Windows.Forms.RadioButton rbTile3;
        private System.Windows.Forms.RadioButton rbTile2;
        private System.Windows.Forms.RadioButton rbTile1;
        private System.Windows.Forms.Button charSetImportFromClipboard;
        private System.Windows.Forms.Button bGetFromTable;
        private System.Windows.Forms.Button bSendToTable;
        private System.Windows.Forms.Button bNextCharset;
        private System.Windows.Forms.Button bPrevCharset;
        private System.Windows.Forms.PictureBox pbRowColoursLeft;
        private System.Windows.Forms.PictureBox pbRowColoursRight;
        private System.Windows.Forms.PictureBox pbSample;
        private System.Windows.Forms.PictureBox pbCurrentPatterns;
        private System.Windows.Forms.TextBox tbCharsetName;
        private System.Windows.Forms.Button tileFlipVertical;
        private System.Windows.Forms.Button tileFlipHorizontal;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button tileShiftRight;
        private System.Windows.Forms.Button tileShiftLeft;
        private System.Windows.Forms.Button tileShiftDown;
        private System.Windows.Forms.Button tileShiftUp;
        private System.Windows.Forms.PictureBox pbPasteBuffer;
        private System.Windows.Forms.Button shiftUp;
        private System.Windows.Forms.Button shiftDown;
        private System.Windows.Forms.Button shiftLeft;
        private System.Windows.Forms.Button shiftRight;
        private System.Windows.Forms.Button rotateRight;
        private System.Windows.Forms.Button rotateLeft;
        private System.Windows.Forms.Button rotateRight90;
        private System.Windows.Forms.Button rotateLeft90;
        private System.Windows.Forms.TextBox Hex;
        private System.Windows.Forms.Button NewSprite;
        private System.Windows.Forms.Button ImportSprite;
        private System.Windows.Forms.TextBox SpriteName;
        private System.Windows.Forms.Button mirrorLeftRight;
        private System.Windows.Forms.Button mirrorUpDown;
        private System.Windows.Forms.Button bMoveUp;
        private System.Windows.Forms.Button bMoveDown;
        private System.Windows.Forms.ComboBox cbSpriteGroup;
        private System.Windows.Forms.ComboBox cbAnimationGroup;
        private System.Windows.Forms.NumericUpDown upAnimationTiming;
        private System.Windows.Forms.Button CopyOutput;
        private System.Windows.Forms.Button invertSprite;
        private System.Windows.Forms.Button charSetExportToClipboard;
        private System.Windows.Forms.Button bNextCharacterSet;
        private System.Windows.Forms.Button bPrevCharacterSet;
        private System.Windows.Forms.TextBox tbCurrentCharacterSet;
        private System.Windows.Forms.Button MoveTilePatternLeft;
        private System.Windows.Forms.Button MoveTilePatternUp;
        private System.Windows.Forms.Button MoveTilePatternDown;
        private System.Windows.Forms.Button MoveTilePatternRight;
        private System.Windows.Forms.Button prevSpriteSet;
        private System.Windows.Forms.TextBox spriteSet;
        private System.Windows.Forms.Button nextSpriteSet;
        private System.Windows.Forms.Button bClearCharSet;
        private System.Windows.Forms.TabControl tcTabs;
        private System.Windows.Forms.TabPage tpSprites;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pbMultiPreview;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pbAnimation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bDelSprite;
        private System.Windows.Forms.CheckBox cbDisplayMarkers;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lSpriteName;
        private System.Windows.Forms.TreeView spriteList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox preview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton designMode2;
        private System.Windows.Forms.RadioButton designMode1;
        private System.Windows.Forms.PictureBox sprite;
        private System.Windows.Forms.TabPage tpCharSet;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pbClipboardPreview;
        private System.Windows.Forms.ListView currentCharset;
        private System.Windows.Forms.ImageList ilPatternTableSmall;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lTileTitle;
        private System.Windows.Forms.Label lCharName;
        private System.Windows.Forms.PictureBox characterEdit;
        private System.Windows.Forms.TabPage tpScreenLayouts;
        private System.Windows.Forms.Button exportScreenShot;
        private System.Windows.Forms.Button bMoveScreenRight;
        private System.Windows.Forms.Button bMoveScreenLeft;
        private System.Windows.Forms.Button bMoveScreenDown;
        private System.Windows.Forms.Button bMoveScreenUp;
        private System.Windows.Forms.Button bFullScreenEditor;
        private System.Windows.Forms.Button bScreenLayoutImport;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbTilesetBlock2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbTilesetBlock1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbTilesetBlock0;
        private System.Windows.Forms.PictureBox pbTilePreview;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lCurrentScreenTile;
        private System.Windows.Forms.CheckBox cbDisplayScreenLayoutGrid;
        private System.Windows.Forms.PictureBox pbScreenLayout;
        private System.Windows.Forms.ListView lvCurrentCharacterSet;
        private System.Windows.Forms.Button bDelScreenLayout;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button bAddScreenLayout;
        private System.Windows.Forms.ListBox lbScreenLayouts;
        private System.Windows.Forms.TextBox tbScreenLayoutName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tpMusic;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pbDrawSound;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button bPlayMusic;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbDemoMusic;
        private System.Windows.Forms.ImageList ilPatternTableLarge;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ImportICVGMFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel tsCopyright;
        private System.Windows.Forms.ToolStripStatusLabel tsLink;
        private System.Windows.Forms.ToolStripStatusLabel tsVersion;
        private System.Windows.Forms.ToolStripStatusLabel tsPatreon;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.Timer tSound;
        private System.Windows.Forms.ToolTip ttScreenLayout;
        private MSXControls.ColourSelection colourSelectionBackground;
        private MSXControls.ColourSelection colourSelection1;
    }
}
