/*
 * Shows the converted preview in a small tool window with 1x, 2x and 3x zoom, and names the
 * palette colour under the mouse pointer. After a conversion, LoadImageAsync reads the file on a
 * worker thread, then swaps the image in, resizes the window and repaints on the UI thread.
 * Showing and hiding keep the main form's Output Image menu check in step, and a close by the user
 * only hides the window. The constructor restores position and zoom from application settings, and
 * SaveSettings stores them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DfliConv2Gui.Properties;

namespace DfliConv2Gui
{
	internal class FrmOutputImage : Form
	{
		private IContainer components;

		private readonly FrmMain _frmMain;

		/// <summary>
		/// Stays false until the first Show call, so later calls know the Shown event will not fire
		/// again.
		/// </summary>
		private bool _shownFirst;

		private Bitmap _image;

		private int _zoomFactor;

		private Palette _usedPalette;

		private Color _borderColor;

		private TableLayoutPanel Tlp;

		private PictureBox PbImage;

		private ToolTip ToolTip;

		private TableLayoutPanel TlpButtons;

		private Button BtnZoom1x;

		private Button BtnZoom2x;

		private Button BtnZoom3x;

		public FrmOutputImage(FrmMain frmMain)
		{
			InitializeComponent();
			_frmMain = frmMain;
			// A saved position of 0,0 is taken to mean that none was saved, and the window is then
			// placed 100 pixels right of and 50 pixels below the main form.
			if (Properties.Settings.Default.FrmOutputImageX == 0 && Properties.Settings.Default.FrmOutputImageY == 0)
			{
				var desktopLocation = frmMain.DesktopLocation;
				desktopLocation.Offset(100, 50);
				DesktopLocation = desktopLocation;
			}
			else
			{
				DesktopLocation = new Point(Properties.Settings.Default.FrmOutputImageX, Properties.Settings.Default.FrmOutputImageY);
			}
			_zoomFactor = Properties.Settings.Default.FrmOutputImageZoomFactor;
			// No image is loaded yet, so this sizes the window for a 320x200 image.
			SetSize(GetImageSize(), _zoomFactor);
		}

		protected override bool ShowWithoutActivation => true;

		public System.Threading.Tasks.Task LoadImageAsync(string path, string usedPaletteName, byte borderColor)
		{
			_usedPalette = new Palette(Palettes.GetFilename(usedPaletteName), usedPaletteName);
			// The border colour is an index into the 128-entry palette, so an index of 128 or more
			// throws.
			_borderColor = _usedPalette[borderColor];
			if (!IsHandleCreated)
			{
				// Invoke below needs a window handle, and a form that has never been shown has
				// none yet.
				CreateHandle();
			}
			return System.Threading.Tasks.Task.Factory.StartNew(delegate
			{
				Bitmap bitmap;
				using (var image = System.Drawing.Image.FromFile(path))
				{
					// Copying into a new Bitmap lets the loaded image be disposed, so the file is
					// not held open while the preview is shown.
					bitmap = new Bitmap(image);
				}
				// Resizing and repainting touch controls, so they run on the UI thread; the image
				// is swapped there too, so that no paint reads it before the resize.
				Invoke(new MethodInvoker(delegate
				{
					_image?.Dispose();
					_image = bitmap;
					SetSize(GetImageSize(), _zoomFactor);
					PbImage.Invalidate();
				}));
			});
		}

		private int GetUsefulHeight()
		{
			return TlpButtons.Height;
		}

		private Size GetImageSize()
		{
			if (_image == null)
			{
				return new Size(320, 200);
			}
			return _image.Size;
		}

		private void SetSize(Size size, int zoomFactor)
		{
			PbImage.Width = size.Width * zoomFactor;
			PbImage.Height = size.Height * zoomFactor;
			// For a 320x200 image at zoom 2, the picture box is 640x400 and the client area adds
			// the button row's height below it.
			ClientSize = new Size(size.Width * zoomFactor, size.Height * zoomFactor + GetUsefulHeight());
		}

		private void PictureBoxOnPaint(object sender, PaintEventArgs e)
		{
			if (_image != null)
			{
				e.Graphics.Clear(_borderColor);
				// Nearest-neighbour drawing keeps each pixel a sharp square when zoomed instead of
				// blending it with its neighbours.
				e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				e.Graphics.DrawImage(_image, new Rectangle(0, 0, _image.Width * _zoomFactor, _image.Height * _zoomFactor));
			}
		}

		public new void Show(IWin32Window owner)
		{
			// Shown is raised only the first time a form is displayed, so on later calls the
			// handler is run by hand to check the menu item again.
			if (_shownFirst)
			{
				OnShown(this, EventArgs.Empty);
			}
			else
			{
				_shownFirst = true;
			}
			base.Show(owner);
		}

		public new void Hide()
		{
			_frmMain.MnuWindowOutputImage.Checked = false;
			base.Hide();
		}

		private void OnShown(object sender, EventArgs e)
		{
			_frmMain.MnuWindowOutputImage.Checked = true;
		}

		private void BtnZoomClick(object sender, EventArgs e)
		{
			if (sender == BtnZoom1x)
				_zoomFactor = 1;
			else if (sender == BtnZoom2x)
				_zoomFactor = 2;
			else if (sender == BtnZoom3x)
				_zoomFactor = 3;

			SetSize(GetImageSize(), _zoomFactor);
		}

		public void SaveSettings()
		{
			Properties.Settings.Default.FrmOutputImageX = DesktopLocation.X;
			Properties.Settings.Default.FrmOutputImageY = DesktopLocation.Y;
			Properties.Settings.Default.FrmOutputImageZoomFactor = _zoomFactor;
			Properties.Settings.Default.Save();
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// A close by the user becomes a hide, so the same instance can be shown again. Other
			// close reasons proceed.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void PictureBoxOnMouseMove(object sender, MouseEventArgs e)
		{
			if (_image == null || _usedPalette == null)
				return;
			// Dividing by the zoom maps the pointer to an image pixel: at zoom 3, a pointer at
			// 10,7 reads pixel 3,2.
			var x = e.X / _zoomFactor;
			var y = e.Y / _zoomFactor;

			if (x < 0 || x >= _image.Width)
				return;
			if (y < 0 || y >= _image.Height)
				return;

			var color = _image.GetPixel(x, y);
			var nearestIndex = _usedPalette.GetNearestIndex(color);
			// 128 is the starting value of the nearest-colour search and means no palette entry
			// was chosen.
			if (nearestIndex >= 128)
				return;

			ToolTip.SetToolTip(PbImage, Palette.GetFullColorName(nearestIndex));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Tlp = new TableLayoutPanel();
			PbImage = new PictureBox();
			TlpButtons = new TableLayoutPanel();
			BtnZoom1x = new Button();
			BtnZoom2x = new Button();
			BtnZoom3x = new Button();
			ToolTip = new ToolTip(components);
			Tlp.SuspendLayout();
			((ISupportInitialize)PbImage).BeginInit();
			TlpButtons.SuspendLayout();
			SuspendLayout();
			Tlp.ColumnCount = 1;
			Tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			Tlp.Controls.Add(PbImage, 0, 1);
			Tlp.Controls.Add(TlpButtons, 0, 0);
			Tlp.Dock = DockStyle.Fill;
			Tlp.Location = new Point(0, 0);
			Tlp.Name = "Tlp";
			Tlp.RowCount = 2;
			Tlp.RowStyles.Add(new RowStyle());
			Tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			Tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			Tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			Tlp.Size = new Size(367, 230);
			Tlp.TabIndex = 3;
			PbImage.ErrorImage = null;
			PbImage.InitialImage = null;
			PbImage.Location = new Point(0, 29);
			PbImage.Margin = new Padding(0);
			PbImage.Name = "PbImage";
			PbImage.Size = new Size(320, 152);
			PbImage.TabIndex = 1;
			PbImage.TabStop = false;
			PbImage.Paint += PictureBoxOnPaint;
			PbImage.MouseMove += PictureBoxOnMouseMove;
			TlpButtons.AutoSize = true;
			TlpButtons.ColumnCount = 3;
			TlpButtons.ColumnStyles.Add(new ColumnStyle());
			TlpButtons.ColumnStyles.Add(new ColumnStyle());
			TlpButtons.ColumnStyles.Add(new ColumnStyle());
			TlpButtons.Controls.Add(BtnZoom1x, 0, 0);
			TlpButtons.Controls.Add(BtnZoom2x, 1, 0);
			TlpButtons.Controls.Add(BtnZoom3x, 2, 0);
			TlpButtons.Location = new Point(0, 0);
			TlpButtons.Margin = new Padding(0);
			TlpButtons.Name = "TlpButtons";
			TlpButtons.RowCount = 1;
			TlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			TlpButtons.Size = new Size(108, 29);
			TlpButtons.TabIndex = 2;
			BtnZoom1x.Location = new Point(3, 3);
			BtnZoom1x.Name = "BtnZoom1x";
			BtnZoom1x.Size = new Size(30, 23);
			BtnZoom1x.TabIndex = 0;
			BtnZoom1x.Text = "1X";
			BtnZoom1x.UseVisualStyleBackColor = true;
			BtnZoom1x.Click += BtnZoomClick;
			BtnZoom2x.Location = new Point(39, 3);
			BtnZoom2x.Name = "BtnZoom2x";
			BtnZoom2x.Size = new Size(30, 23);
			BtnZoom2x.TabIndex = 1;
			BtnZoom2x.Text = "2X";
			BtnZoom2x.UseVisualStyleBackColor = true;
			BtnZoom2x.Click += BtnZoomClick;
			BtnZoom3x.Location = new Point(75, 3);
			BtnZoom3x.Name = "BtnZoom3x";
			BtnZoom3x.Size = new Size(30, 23);
			BtnZoom3x.TabIndex = 2;
			BtnZoom3x.Text = "3X";
			BtnZoom3x.UseVisualStyleBackColor = true;
			BtnZoom3x.Click += BtnZoomClick;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(367, 230);
			Controls.Add(Tlp);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmOutputImage";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Output Image";
			FormClosing += OnFormClosing;
			Shown += OnShown;
			Tlp.ResumeLayout(false);
			Tlp.PerformLayout();
			((ISupportInitialize)PbImage).EndInit();
			TlpButtons.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
