namespace DfliConv2Gui
{
    partial class FrmInputImage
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
            PbImage = new System.Windows.Forms.PictureBox();
            TlpMain = new System.Windows.Forms.TableLayoutPanel();
            TlpTrackBars = new System.Windows.Forms.TableLayoutPanel();
            LblSaturation = new System.Windows.Forms.Label();
            TbSaturation = new UserControls.TrackBar();
            TbBrightness = new UserControls.TrackBar();
            TbContrast = new UserControls.TrackBar();
            TbGamma = new UserControls.TrackBar();
            LblBrightness = new System.Windows.Forms.Label();
            LblContrast = new System.Windows.Forms.Label();
            LblGamma = new System.Windows.Forms.Label();
            TlpButtons = new System.Windows.Forms.TableLayoutPanel();
            BtnZoom1x = new System.Windows.Forms.Button();
            BtnZoom2x = new System.Windows.Forms.Button();
            BtnZoom3x = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)PbImage).BeginInit();
            TlpMain.SuspendLayout();
            TlpTrackBars.SuspendLayout();
            TlpButtons.SuspendLayout();
            SuspendLayout();
            // 
            // PbImage
            // 
            PbImage.ErrorImage = null;
            PbImage.InitialImage = null;
            PbImage.Location = new System.Drawing.Point(0, 129);
            PbImage.Margin = new System.Windows.Forms.Padding(0);
            PbImage.Name = "PbImage";
            PbImage.Size = new System.Drawing.Size(320, 136);
            PbImage.TabIndex = 1;
            PbImage.TabStop = false;
            PbImage.Paint += PictureBoxOnPaint;
            // 
            // TlpMain
            // 
            TlpMain.ColumnCount = 1;
            TlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpMain.Controls.Add(TlpTrackBars, 0, 1);
            TlpMain.Controls.Add(PbImage, 0, 2);
            TlpMain.Controls.Add(TlpButtons, 0, 0);
            TlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            TlpMain.Location = new System.Drawing.Point(0, 0);
            TlpMain.Name = "TlpMain";
            TlpMain.RowCount = 3;
            TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpMain.Size = new System.Drawing.Size(332, 265);
            TlpMain.TabIndex = 2;
            // 
            // TlpTrackBars
            // 
            TlpTrackBars.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TlpTrackBars.AutoSize = true;
            TlpTrackBars.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TlpTrackBars.ColumnCount = 2;
            TlpTrackBars.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TlpTrackBars.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpTrackBars.Controls.Add(LblSaturation, 0, 3);
            TlpTrackBars.Controls.Add(TbSaturation, 0, 3);
            TlpTrackBars.Controls.Add(TbBrightness, 1, 0);
            TlpTrackBars.Controls.Add(TbContrast, 1, 1);
            TlpTrackBars.Controls.Add(TbGamma, 1, 2);
            TlpTrackBars.Controls.Add(LblBrightness, 0, 0);
            TlpTrackBars.Controls.Add(LblContrast, 0, 1);
            TlpTrackBars.Controls.Add(LblGamma, 0, 2);
            TlpTrackBars.Location = new System.Drawing.Point(0, 29);
            TlpTrackBars.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            TlpTrackBars.Name = "TlpTrackBars";
            TlpTrackBars.RowCount = 4;
            TlpTrackBars.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpTrackBars.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpTrackBars.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpTrackBars.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TlpTrackBars.Size = new System.Drawing.Size(329, 100);
            TlpTrackBars.TabIndex = 3;
            // 
            // LblSaturation
            // 
            LblSaturation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblSaturation.AutoSize = true;
            LblSaturation.Location = new System.Drawing.Point(3, 81);
            LblSaturation.Name = "LblSaturation";
            LblSaturation.Size = new System.Drawing.Size(55, 13);
            LblSaturation.TabIndex = 10;
            LblSaturation.Text = "Saturation";
            // 
            // TbSaturation
            // 
            TbSaturation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TbSaturation.Location = new System.Drawing.Point(62, 75);
            TbSaturation.Margin = new System.Windows.Forms.Padding(0);
            TbSaturation.Name = "TbSaturation";
            TbSaturation.Size = new System.Drawing.Size(267, 25);
            TbSaturation.TabIndex = 9;
            TbSaturation.ValueChanged += OnTrackBarValueChanged;
            // 
            // TbBrightness
            // 
            TbBrightness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TbBrightness.Location = new System.Drawing.Point(62, 0);
            TbBrightness.Margin = new System.Windows.Forms.Padding(0);
            TbBrightness.Name = "TbBrightness";
            TbBrightness.Size = new System.Drawing.Size(267, 25);
            TbBrightness.TabIndex = 3;
            TbBrightness.ValueChanged += OnTrackBarValueChanged;
            // 
            // TbContrast
            // 
            TbContrast.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TbContrast.Location = new System.Drawing.Point(62, 25);
            TbContrast.Margin = new System.Windows.Forms.Padding(0);
            TbContrast.Name = "TbContrast";
            TbContrast.Size = new System.Drawing.Size(267, 25);
            TbContrast.TabIndex = 4;
            TbContrast.ValueChanged += OnTrackBarValueChanged;
            // 
            // TbGamma
            // 
            TbGamma.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TbGamma.Location = new System.Drawing.Point(62, 50);
            TbGamma.Margin = new System.Windows.Forms.Padding(0);
            TbGamma.Name = "TbGamma";
            TbGamma.Size = new System.Drawing.Size(267, 25);
            TbGamma.TabIndex = 5;
            TbGamma.ValueChanged += OnTrackBarValueChanged;
            // 
            // LblBrightness
            // 
            LblBrightness.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblBrightness.AutoSize = true;
            LblBrightness.Location = new System.Drawing.Point(3, 6);
            LblBrightness.Name = "LblBrightness";
            LblBrightness.Size = new System.Drawing.Size(56, 13);
            LblBrightness.TabIndex = 6;
            LblBrightness.Text = "Brightness";
            // 
            // LblContrast
            // 
            LblContrast.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblContrast.AutoSize = true;
            LblContrast.Location = new System.Drawing.Point(3, 31);
            LblContrast.Name = "LblContrast";
            LblContrast.Size = new System.Drawing.Size(46, 13);
            LblContrast.TabIndex = 7;
            LblContrast.Text = "Contrast";
            // 
            // LblGamma
            // 
            LblGamma.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LblGamma.AutoSize = true;
            LblGamma.Location = new System.Drawing.Point(3, 56);
            LblGamma.Name = "LblGamma";
            LblGamma.Size = new System.Drawing.Size(43, 13);
            LblGamma.TabIndex = 8;
            LblGamma.Text = "Gamma";
            // 
            // TlpButtons
            // 
            TlpButtons.AutoSize = true;
            TlpButtons.ColumnCount = 3;
            TlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TlpButtons.Controls.Add(BtnZoom1x, 0, 0);
            TlpButtons.Controls.Add(BtnZoom2x, 1, 0);
            TlpButtons.Controls.Add(BtnZoom3x, 2, 0);
            TlpButtons.Location = new System.Drawing.Point(0, 0);
            TlpButtons.Margin = new System.Windows.Forms.Padding(0);
            TlpButtons.Name = "TlpButtons";
            TlpButtons.RowCount = 1;
            TlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TlpButtons.Size = new System.Drawing.Size(108, 29);
            TlpButtons.TabIndex = 2;
            // 
            // BtnZoom1x
            // 
            BtnZoom1x.Location = new System.Drawing.Point(3, 3);
            BtnZoom1x.Name = "BtnZoom1x";
            BtnZoom1x.Size = new System.Drawing.Size(30, 23);
            BtnZoom1x.TabIndex = 0;
            BtnZoom1x.Text = "1X";
            BtnZoom1x.UseVisualStyleBackColor = true;
            BtnZoom1x.Click += BtnZoomClick;
            // 
            // BtnZoom2x
            // 
            BtnZoom2x.Location = new System.Drawing.Point(39, 3);
            BtnZoom2x.Name = "BtnZoom2x";
            BtnZoom2x.Size = new System.Drawing.Size(30, 23);
            BtnZoom2x.TabIndex = 1;
            BtnZoom2x.Text = "2X";
            BtnZoom2x.UseVisualStyleBackColor = true;
            BtnZoom2x.Click += BtnZoomClick;
            // 
            // BtnZoom3x
            // 
            BtnZoom3x.Location = new System.Drawing.Point(75, 3);
            BtnZoom3x.Name = "BtnZoom3x";
            BtnZoom3x.Size = new System.Drawing.Size(30, 23);
            BtnZoom3x.TabIndex = 2;
            BtnZoom3x.Text = "3X";
            BtnZoom3x.UseVisualStyleBackColor = true;
            BtnZoom3x.Click += BtnZoomClick;
            // 
            // FrmInputImage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(332, 265);
            Controls.Add(TlpMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmInputImage";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Input Image";
            FormClosing += OnFormClosing;
            Shown += OnShown;
            ((System.ComponentModel.ISupportInitialize)PbImage).EndInit();
            TlpMain.ResumeLayout(false);
            TlpMain.PerformLayout();
            TlpTrackBars.ResumeLayout(false);
            TlpTrackBars.PerformLayout();
            TlpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox PbImage;
        private System.Windows.Forms.TableLayoutPanel TlpMain;
        private System.Windows.Forms.TableLayoutPanel TlpButtons;
        private System.Windows.Forms.Button BtnZoom1x;
        private System.Windows.Forms.Button BtnZoom2x;
        private System.Windows.Forms.Button BtnZoom3x;
        private UserControls.TrackBar TbBrightness;
        private UserControls.TrackBar TbContrast;
        private UserControls.TrackBar TbGamma;
        private System.Windows.Forms.TableLayoutPanel TlpTrackBars;
        private System.Windows.Forms.Label LblBrightness;
        private System.Windows.Forms.Label LblContrast;
        private System.Windows.Forms.Label LblGamma;
        private System.Windows.Forms.Label LblSaturation;
        private UserControls.TrackBar TbSaturation;
    }
}
