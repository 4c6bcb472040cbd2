namespace DfliConv2Gui
{
    partial class FrmMain
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            MnuMain = new System.Windows.Forms.MenuStrip();
            MnuFile = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileOpenImage = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileRecentImages = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            MnuFileLoadSettings = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileRecentSettings = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            MnuFileSaveResult = new System.Windows.Forms.ToolStripMenuItem();
            MnuFileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            MnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            MnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            MnuWindowInputImage = new System.Windows.Forms.ToolStripMenuItem();
            MnuWindowOutputImage = new System.Windows.Forms.ToolStripMenuItem();
            TlpMain = new System.Windows.Forms.TableLayoutPanel();
            TlpSettings = new System.Windows.Forms.TableLayoutPanel();
            LblGraphicMode = new System.Windows.Forms.Label();
            CbGraphicMode = new System.Windows.Forms.ComboBox();
            LblGeneralFliColorMode = new System.Windows.Forms.Label();
            CbGeneralFliColorMode = new System.Windows.Forms.ComboBox();
            LblGeneralFliRasterModes = new System.Windows.Forms.Label();
            FlpGeneralFliRasterModes = new System.Windows.Forms.FlowLayoutPanel();
            LblDitheringMethod = new System.Windows.Forms.Label();
            CbDitheringMethod = new System.Windows.Forms.ComboBox();
            LblPalette = new System.Windows.Forms.Label();
            CbPalette = new System.Windows.Forms.ComboBox();
            ChkBorderColor = new System.Windows.Forms.CheckBox();
            CcbBorderColor = new UserControls.ColorComboBox();
            ChkColor0 = new System.Windows.Forms.CheckBox();
            CcbColor0 = new UserControls.ColorComboBox();
            ChkColor1 = new System.Windows.Forms.CheckBox();
            CcbColor1 = new UserControls.ColorComboBox();
            ChkColor2 = new System.Windows.Forms.CheckBox();
            CcbColor2 = new UserControls.ColorComboBox();
            ChkColor3 = new System.Windows.Forms.CheckBox();
            CcbColor3 = new UserControls.ColorComboBox();
            ChkXShifts = new System.Windows.Forms.CheckBox();
            ChkExtendCrop = new System.Windows.Forms.CheckBox();
            LblAdditionalParameters = new System.Windows.Forms.Label();
            TxtAdditionalParameters = new System.Windows.Forms.TextBox();
            FlpButtons = new System.Windows.Forms.FlowLayoutPanel();
            BtnConvert = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            LblState = new System.Windows.Forms.Label();
            TxtLog = new System.Windows.Forms.TextBox();
            MnuMain.SuspendLayout();
            TlpMain.SuspendLayout();
            TlpSettings.SuspendLayout();
            FlpButtons.SuspendLayout();
            SuspendLayout();
            // 
            // MnuMain
            // 
            MnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MnuFile, MnuWindow });
            MnuMain.Location = new System.Drawing.Point(0, 0);
            MnuMain.Name = "MnuMain";
            MnuMain.Size = new System.Drawing.Size(434, 24);
            MnuMain.TabIndex = 0;
            // 
            // MnuFile
            // 
            MnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MnuFileOpenImage, MnuFileRecentImages, MnuFileSeparator1, MnuFileLoadSettings, MnuFileSaveSettings, MnuFileRecentSettings, MnuFileSeparator2, MnuFileSaveResult, MnuFileSeparator3, MnuFileExit });
            MnuFile.Name = "MnuFile";
            MnuFile.Text = "&File";
            // 
            // MnuFileOpenImage
            // 
            MnuFileOpenImage.Name = "MnuFileOpenImage";
            MnuFileOpenImage.Text = "&Open image...";
            MnuFileOpenImage.Click += MnuFileOpenImageClick;
            // 
            // MnuFileRecentImages
            // 
            MnuFileRecentImages.Name = "MnuFileRecentImages";
            MnuFileRecentImages.Text = "Recent &images";
            // 
            // MnuFileSeparator1
            // 
            MnuFileSeparator1.Name = "MnuFileSeparator1";
            // 
            // MnuFileLoadSettings
            // 
            MnuFileLoadSettings.Name = "MnuFileLoadSettings";
            MnuFileLoadSettings.Text = "&Load settings...";
            MnuFileLoadSettings.Click += MnuFileLoadSettingsClick;
            // 
            // MnuFileSaveSettings
            // 
            MnuFileSaveSettings.Name = "MnuFileSaveSettings";
            MnuFileSaveSettings.Text = "&Save settings...";
            MnuFileSaveSettings.Click += MnuFileSaveSettingsClick;
            // 
            // MnuFileRecentSettings
            // 
            MnuFileRecentSettings.Name = "MnuFileRecentSettings";
            MnuFileRecentSettings.Text = "Recent s&ettings";
            // 
            // MnuFileSeparator2
            // 
            MnuFileSeparator2.Name = "MnuFileSeparator2";
            // 
            // MnuFileSaveResult
            // 
            MnuFileSaveResult.Enabled = false;
            MnuFileSaveResult.Name = "MnuFileSaveResult";
            MnuFileSaveResult.Text = "Save &result...";
            MnuFileSaveResult.Click += MnuFileSaveResultClick;
            // 
            // MnuFileSeparator3
            // 
            MnuFileSeparator3.Name = "MnuFileSeparator3";
            // 
            // MnuFileExit
            // 
            MnuFileExit.Name = "MnuFileExit";
            MnuFileExit.Text = "E&xit";
            MnuFileExit.Click += MnuFileExitClick;
            // 
            // MnuWindow
            // 
            MnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { MnuWindowInputImage, MnuWindowOutputImage });
            MnuWindow.Name = "MnuWindow";
            MnuWindow.Text = "&Window";
            // 
            // MnuWindowInputImage
            // 
            MnuWindowInputImage.Name = "MnuWindowInputImage";
            MnuWindowInputImage.Text = "&Input Image";
            MnuWindowInputImage.Click += MnuWindowInputImageClick;
            // 
            // MnuWindowOutputImage
            // 
            MnuWindowOutputImage.Name = "MnuWindowOutputImage";
            MnuWindowOutputImage.Text = "&Output Image";
            MnuWindowOutputImage.Click += MnuWindowOutputImageClick;
            // 
            // TlpMain
            // 
            TlpMain.ColumnCount = 1;
            TlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpMain.Controls.Add(TlpSettings, 0, 0);
            TlpMain.Controls.Add(TxtLog, 0, 1);
            TlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            TlpMain.Location = new System.Drawing.Point(0, 24);
            TlpMain.Name = "TlpMain";
            TlpMain.RowCount = 2;
            TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpMain.Size = new System.Drawing.Size(434, 587);
            TlpMain.TabIndex = 1;
            // 
            // TlpSettings
            // 
            TlpSettings.AutoSize = true;
            TlpSettings.ColumnCount = 2;
            TlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpSettings.Controls.Add(LblGraphicMode, 0, 0);
            TlpSettings.Controls.Add(CbGraphicMode, 1, 0);
            TlpSettings.Controls.Add(LblGeneralFliColorMode, 0, 1);
            TlpSettings.Controls.Add(CbGeneralFliColorMode, 1, 1);
            TlpSettings.Controls.Add(LblGeneralFliRasterModes, 0, 2);
            TlpSettings.Controls.Add(FlpGeneralFliRasterModes, 1, 2);
            TlpSettings.Controls.Add(LblDitheringMethod, 0, 3);
            TlpSettings.Controls.Add(CbDitheringMethod, 1, 3);
            TlpSettings.Controls.Add(LblPalette, 0, 4);
            TlpSettings.Controls.Add(CbPalette, 1, 4);
            TlpSettings.Controls.Add(ChkBorderColor, 0, 5);
            TlpSettings.Controls.Add(CcbBorderColor, 1, 5);
            TlpSettings.Controls.Add(ChkColor0, 0, 6);
            TlpSettings.Controls.Add(CcbColor0, 1, 6);
            TlpSettings.Controls.Add(ChkColor1, 0, 7);
            TlpSettings.Controls.Add(CcbColor1, 1, 7);
            TlpSettings.Controls.Add(ChkColor2, 0, 8);
            TlpSettings.Controls.Add(CcbColor2, 1, 8);
            TlpSettings.Controls.Add(ChkColor3, 0, 9);
            TlpSettings.Controls.Add(CcbColor3, 1, 9);
            TlpSettings.Controls.Add(ChkXShifts, 0, 10);
            TlpSettings.Controls.Add(ChkExtendCrop, 1, 10);
            TlpSettings.Controls.Add(LblAdditionalParameters, 0, 11);
            TlpSettings.Controls.Add(TxtAdditionalParameters, 1, 11);
            TlpSettings.Controls.Add(FlpButtons, 1, 12);
            TlpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            TlpSettings.Location = new System.Drawing.Point(3, 3);
            TlpSettings.Name = "TlpSettings";
            TlpSettings.RowCount = 13;
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpSettings.Size = new System.Drawing.Size(428, 385);
            TlpSettings.TabIndex = 0;
            // 
            // LblGraphicMode
            // 
            LblGraphicMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblGraphicMode.AutoSize = true;
            LblGraphicMode.Name = "LblGraphicMode";
            LblGraphicMode.TabIndex = 0;
            LblGraphicMode.Text = "Graphic mode";
            // 
            // CbGraphicMode
            // 
            CbGraphicMode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CbGraphicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbGraphicMode.Name = "CbGraphicMode";
            CbGraphicMode.TabIndex = 1;
            CbGraphicMode.SelectedIndexChanged += OnSettingChanged;
            // 
            // LblGeneralFliColorMode
            // 
            LblGeneralFliColorMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblGeneralFliColorMode.AutoSize = true;
            LblGeneralFliColorMode.Name = "LblGeneralFliColorMode";
            LblGeneralFliColorMode.TabIndex = 2;
            LblGeneralFliColorMode.Text = "General FLI colour mode";
            // 
            // CbGeneralFliColorMode
            // 
            CbGeneralFliColorMode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CbGeneralFliColorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbGeneralFliColorMode.Name = "CbGeneralFliColorMode";
            CbGeneralFliColorMode.TabIndex = 3;
            CbGeneralFliColorMode.SelectedIndexChanged += OnSettingChanged;
            // 
            // LblGeneralFliRasterModes
            // 
            LblGeneralFliRasterModes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblGeneralFliRasterModes.AutoSize = true;
            LblGeneralFliRasterModes.Name = "LblGeneralFliRasterModes";
            LblGeneralFliRasterModes.TabIndex = 4;
            LblGeneralFliRasterModes.Text = "General FLI raster lines";
            // 
            // FlpGeneralFliRasterModes
            // 
            FlpGeneralFliRasterModes.AutoSize = true;
            FlpGeneralFliRasterModes.Margin = new System.Windows.Forms.Padding(0);
            FlpGeneralFliRasterModes.Name = "FlpGeneralFliRasterModes";
            FlpGeneralFliRasterModes.TabIndex = 5;
            // 
            // LblDitheringMethod
            // 
            LblDitheringMethod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblDitheringMethod.AutoSize = true;
            LblDitheringMethod.Name = "LblDitheringMethod";
            LblDitheringMethod.TabIndex = 6;
            LblDitheringMethod.Text = "Dithering";
            // 
            // CbDitheringMethod
            // 
            CbDitheringMethod.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CbDitheringMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbDitheringMethod.Name = "CbDitheringMethod";
            CbDitheringMethod.TabIndex = 7;
            CbDitheringMethod.SelectedIndexChanged += OnSettingChanged;
            // 
            // LblPalette
            // 
            LblPalette.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblPalette.AutoSize = true;
            LblPalette.Name = "LblPalette";
            LblPalette.TabIndex = 8;
            LblPalette.Text = "Palette";
            // 
            // CbPalette
            // 
            CbPalette.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbPalette.Name = "CbPalette";
            CbPalette.TabIndex = 9;
            CbPalette.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkBorderColor
            // 
            ChkBorderColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkBorderColor.AutoSize = true;
            ChkBorderColor.Name = "ChkBorderColor";
            ChkBorderColor.TabIndex = 10;
            ChkBorderColor.Text = "Border colour";
            ChkBorderColor.CheckedChanged += OnSettingChanged;
            // 
            // CcbBorderColor
            // 
            CcbBorderColor.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CcbBorderColor.Name = "CcbBorderColor";
            CcbBorderColor.TabIndex = 11;
            CcbBorderColor.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkColor0
            // 
            ChkColor0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkColor0.AutoSize = true;
            ChkColor0.Name = "ChkColor0";
            ChkColor0.TabIndex = 12;
            ChkColor0.Text = "Fixed colour 0";
            ChkColor0.CheckedChanged += OnSettingChanged;
            // 
            // CcbColor0
            // 
            CcbColor0.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CcbColor0.Name = "CcbColor0";
            CcbColor0.TabIndex = 13;
            CcbColor0.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkColor1
            // 
            ChkColor1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkColor1.AutoSize = true;
            ChkColor1.Name = "ChkColor1";
            ChkColor1.TabIndex = 14;
            ChkColor1.Text = "Fixed colour 1";
            ChkColor1.CheckedChanged += OnSettingChanged;
            // 
            // CcbColor1
            // 
            CcbColor1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CcbColor1.Name = "CcbColor1";
            CcbColor1.TabIndex = 15;
            CcbColor1.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkColor2
            // 
            ChkColor2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkColor2.AutoSize = true;
            ChkColor2.Name = "ChkColor2";
            ChkColor2.TabIndex = 16;
            ChkColor2.Text = "Fixed colour 2";
            ChkColor2.CheckedChanged += OnSettingChanged;
            // 
            // CcbColor2
            // 
            CcbColor2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CcbColor2.Name = "CcbColor2";
            CcbColor2.TabIndex = 17;
            CcbColor2.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkColor3
            // 
            ChkColor3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkColor3.AutoSize = true;
            ChkColor3.Name = "ChkColor3";
            ChkColor3.TabIndex = 18;
            ChkColor3.Text = "Fixed colour 3";
            ChkColor3.CheckedChanged += OnSettingChanged;
            // 
            // CcbColor3
            // 
            CcbColor3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            CcbColor3.Name = "CcbColor3";
            CcbColor3.TabIndex = 19;
            CcbColor3.SelectedIndexChanged += OnSettingChanged;
            // 
            // ChkXShifts
            // 
            ChkXShifts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkXShifts.AutoSize = true;
            ChkXShifts.Name = "ChkXShifts";
            ChkXShifts.TabIndex = 20;
            ChkXShifts.Text = "Optimise x shifts";
            ChkXShifts.ThreeState = true;
            ChkXShifts.CheckStateChanged += OnSettingChanged;
            // 
            // ChkExtendCrop
            // 
            ChkExtendCrop.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ChkExtendCrop.AutoSize = true;
            ChkExtendCrop.Name = "ChkExtendCrop";
            ChkExtendCrop.TabIndex = 21;
            ChkExtendCrop.Text = "Extend / crop to 320x200";
            ChkExtendCrop.CheckedChanged += OnSettingChanged;
            // 
            // LblAdditionalParameters
            // 
            LblAdditionalParameters.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblAdditionalParameters.AutoSize = true;
            LblAdditionalParameters.Name = "LblAdditionalParameters";
            LblAdditionalParameters.TabIndex = 22;
            LblAdditionalParameters.Text = "Additional parameters";
            // 
            // TxtAdditionalParameters
            // 
            TxtAdditionalParameters.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TxtAdditionalParameters.Name = "TxtAdditionalParameters";
            TxtAdditionalParameters.TabIndex = 23;
            TxtAdditionalParameters.TextChanged += OnSettingChanged;
            // 
            // FlpButtons
            // 
            FlpButtons.AutoSize = true;
            FlpButtons.Controls.Add(BtnConvert);
            FlpButtons.Controls.Add(BtnCancel);
            FlpButtons.Controls.Add(LblState);
            FlpButtons.Margin = new System.Windows.Forms.Padding(0);
            FlpButtons.Name = "FlpButtons";
            FlpButtons.TabIndex = 24;
            // 
            // BtnConvert
            // 
            BtnConvert.Enabled = false;
            BtnConvert.Name = "BtnConvert";
            BtnConvert.Size = new System.Drawing.Size(75, 23);
            BtnConvert.TabIndex = 0;
            BtnConvert.Text = "Convert";
            BtnConvert.UseVisualStyleBackColor = true;
            BtnConvert.Click += BtnConvertClick;
            // 
            // BtnCancel
            // 
            BtnCancel.Enabled = false;
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 23);
            BtnCancel.TabIndex = 1;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = true;
            BtnCancel.Click += BtnCancelClick;
            // 
            // LblState
            // 
            LblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblState.AutoSize = true;
            LblState.Name = "LblState";
            LblState.TabIndex = 2;
            // 
            // TxtLog
            // 
            TxtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            TxtLog.Multiline = true;
            TxtLog.Name = "TxtLog";
            TxtLog.ReadOnly = true;
            TxtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            TxtLog.TabIndex = 1;
            TxtLog.WordWrap = false;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(434, 611);
            Controls.Add(TlpMain);
            Controls.Add(MnuMain);
            MainMenuStrip = MnuMain;
            Name = "FrmMain";
            Text = "DfliConv2 GUI";
            FormClosing += OnFormClosing;
            Shown += OnShown;
            MnuMain.ResumeLayout(false);
            MnuMain.PerformLayout();
            TlpMain.ResumeLayout(false);
            TlpMain.PerformLayout();
            TlpSettings.ResumeLayout(false);
            TlpSettings.PerformLayout();
            FlpButtons.ResumeLayout(false);
            FlpButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MnuMain;
        private System.Windows.Forms.ToolStripMenuItem MnuFile;
        private System.Windows.Forms.ToolStripMenuItem MnuFileOpenImage;
        internal System.Windows.Forms.ToolStripMenuItem MnuFileRecentImages;
        private System.Windows.Forms.ToolStripSeparator MnuFileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MnuFileLoadSettings;
        private System.Windows.Forms.ToolStripMenuItem MnuFileSaveSettings;
        internal System.Windows.Forms.ToolStripMenuItem MnuFileRecentSettings;
        private System.Windows.Forms.ToolStripSeparator MnuFileSeparator2;
        internal System.Windows.Forms.ToolStripMenuItem MnuFileSaveResult;
        private System.Windows.Forms.ToolStripSeparator MnuFileSeparator3;
        internal System.Windows.Forms.ToolStripMenuItem MnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem MnuWindow;
        internal System.Windows.Forms.ToolStripMenuItem MnuWindowInputImage;
        internal System.Windows.Forms.ToolStripMenuItem MnuWindowOutputImage;
        private System.Windows.Forms.TableLayoutPanel TlpMain;
        private System.Windows.Forms.TableLayoutPanel TlpSettings;
        private System.Windows.Forms.Label LblGraphicMode;
        internal System.Windows.Forms.ComboBox CbGraphicMode;
        private System.Windows.Forms.Label LblGeneralFliColorMode;
        internal System.Windows.Forms.ComboBox CbGeneralFliColorMode;
        private System.Windows.Forms.Label LblGeneralFliRasterModes;
        internal System.Windows.Forms.FlowLayoutPanel FlpGeneralFliRasterModes;
        private System.Windows.Forms.Label LblDitheringMethod;
        internal System.Windows.Forms.ComboBox CbDitheringMethod;
        private System.Windows.Forms.Label LblPalette;
        internal System.Windows.Forms.ComboBox CbPalette;
        internal System.Windows.Forms.CheckBox ChkBorderColor;
        internal UserControls.ColorComboBox CcbBorderColor;
        internal System.Windows.Forms.CheckBox ChkColor0;
        internal UserControls.ColorComboBox CcbColor0;
        internal System.Windows.Forms.CheckBox ChkColor1;
        internal UserControls.ColorComboBox CcbColor1;
        internal System.Windows.Forms.CheckBox ChkColor2;
        internal UserControls.ColorComboBox CcbColor2;
        internal System.Windows.Forms.CheckBox ChkColor3;
        internal UserControls.ColorComboBox CcbColor3;
        internal System.Windows.Forms.CheckBox ChkXShifts;
        internal System.Windows.Forms.CheckBox ChkExtendCrop;
        private System.Windows.Forms.Label LblAdditionalParameters;
        internal System.Windows.Forms.TextBox TxtAdditionalParameters;
        private System.Windows.Forms.FlowLayoutPanel FlpButtons;
        internal System.Windows.Forms.Button BtnConvert;
        internal System.Windows.Forms.Button BtnCancel;
        internal System.Windows.Forms.Label LblState;
        internal System.Windows.Forms.TextBox TxtLog;
    }
}
