/*
 * Shows a loaded picture in a tool window, adjusted by brightness, contrast, saturation and gamma
 * sliders and drawn at 1x, 2x or 3x zoom. LoadImageAsync decodes the file on a worker task, then
 * on the UI thread replaces _originalImage, resizes the window and calls ApplyModifications, which
 * renders the picture through one combined 5×5 color matrix plus gamma into _adjustedImage. The
 * Paint handler scales _adjustedImage by _zoomFactor, and every slider change re-renders and
 * invalidates. Closing by the user only hides the window and unchecks the main window's menu item.
 * SaveAdjustedImageAsync writes a BMP copy of the adjusted picture, optionally placed into a black
 * 320×200 frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DfliConv2Gui
{
    internal partial class FrmInputImage : Form
    {
        #region Fields

        /// <summary>
        /// Kept to check and uncheck MnuWindowInputImage as the window appears and hides.
        /// </summary>
        private readonly FrmMain _frmMain;
        /// <summary>
        /// The Shown event is raised only the first time a form is displayed, so later calls to
        /// Show invoke OnShown directly.
        /// </summary>
        private bool _shownFirst;
        /// <summary>
        /// Owned by the form and disposed when a new picture replaces it; null until the first
        /// load, which makes ApplyModifications a no-op.
        /// </summary>
        private Image _originalImage;
        /// <summary>
        /// Rebuilt from _originalImage on every slider change; the previous bitmap is disposed
        /// first.
        /// </summary>
        private Image _adjustedImage;
        private int _zoomFactor;

        #endregion

        #region Properties

        public float Brightness
        {
            get => TbBrightness.Value;
            set => TbBrightness.Value = value;
        }

        public float Contrast
        {
            // The slider runs from -1 to +1, so the contrast factor runs from 0 to 2, with 1
            // meaning unchanged.
            get => 1 + TbContrast.Value;
            set => TbContrast.Value = value - 1;
        }

        public float Gamma
        {
            get => TbGamma.Value;
            set => TbGamma.Value = value;
        }

        public float Saturation
        {
            get => TbSaturation.Value;
            set => TbSaturation.Value = value;
        }

        #endregion

        #region Construction & Destruction

        public FrmInputImage(FrmMain frmMain)
        {
            InitializeComponent();

            _frmMain = frmMain;

            // Each slider starts at its neutral value: brightness offset 0, contrast factor 1,
            // gamma 1 and saturation 1.
            TbBrightness.Minimum = -1;
            TbBrightness.Maximum = +1;
            TbBrightness.Value = 0;

            TbContrast.Minimum = -1;
            TbContrast.Maximum = +1;
            TbContrast.Value = 0;

            TbGamma.Minimum = 0.1f;
            TbGamma.Maximum = 5;
            TbGamma.Value = 1;

            TbSaturation.Minimum = 0;
            TbSaturation.Maximum = 2;
            TbSaturation.Value = 1;

            // A stored position of (0,0) counts as never saved, so the window opens 100 right and
            // 50 below the main window.
            if (Properties.Settings.Default.FrmInputImageX == 0 &&
                Properties.Settings.Default.FrmInputImageY == 0)
            {
                var p = frmMain.DesktopLocation;
                p.Offset(100, 50);
                DesktopLocation = p;
            }
            else
                DesktopLocation = new Point(Properties.Settings.Default.FrmInputImageX, Properties.Settings.Default.FrmInputImageY);

            _zoomFactor = Properties.Settings.Default.FrmInputImageZoomFactor;

            // No picture is loaded yet, so this sizes the window for 320×200.
            SetSize(GetImageSize(), _zoomFactor);
        }

        /// <summary>
        /// Showing the window leaves keyboard focus with the window that had it.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        #endregion

        #region Private Methods

        private int GetUsefulHeight() =>
            TlpButtons.Height + TlpTrackBars.Height;

        private Size GetImageSize() =>
            (_originalImage == null)
                ? new Size(320, 200)
                : _originalImage.Size;

        private void SetSize(Size size, int zoomFactor)
        {
            PbImage.Width = size.Width * zoomFactor;
            PbImage.Height = size.Height * zoomFactor;

            // The picture sits below the button row and the slider block. For example, 320×200 at
            // zoom 2 with the designer heights 29 and 100 gives a picture of 640×400 in a client
            // area of 640×529.
            ClientSize = new Size(size.Width * zoomFactor, (size.Height * zoomFactor) + GetUsefulHeight());
        }

        /// <summary>
        /// Brightness is a value in the range [-1..+1]
        /// </summary>
        private float[][] GetBrightnessMatrix(float b) =>
            new float[][]
            {
                new float[] { 1, 0, 0, 0, 0 },
                new float[] { 0, 1, 0, 0, 0 },
                new float[] { 0, 0, 1, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { b, b, b, 0, 1 }
            };

        /// <summary>
        /// Contrast is a non-negative value
        /// </summary>
        private float[][] GetContrastMatrix(float c)
        {
            // The offset keeps mid-gray fixed: 0.5·c + (1−c)/2 = 0.5. With c = 2, t = −0.5, so
            // 0.75 becomes 1.0 and 0.25 becomes 0.
            float t = (1 - c) / 2;

            return new float[][]
            {
                new float[] { c, 0, 0, 0, 0 },
                new float[] { 0, c, 0, 0, 0 },
                new float[] { 0, 0, c, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { t, t, t, 0, 1 }
            };
        }

        /// <summary>
        /// Saturation is a non-negative value
        /// </summary>
        private float[][] GetSaturationMatrix(float s)
        {
            // The three weights sum to 1. At s = 0 each channel becomes the same weighted gray,
            // and at s = 1 the matrix is the identity.
            float sr = (1 - s) * 0.3086f;
            float sg = (1 - s) * 0.6094f;
            float sb = (1 - s) * 0.0820f;

            return new float[][]
            {
                new float[] { s + sr, sr, sr, 0, 0 },
                new float[] { sg, s + sg, sg, 0, 0 },
                new float[] { sb, sb, sb + s, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
        }

        #endregion

        #region Public Methods

        public void ApplyModifications()
        {
            if (_originalImage == null)
                return;

            _adjustedImage?.Dispose();
            _adjustedImage = new Bitmap(_originalImage.Width, _originalImage.Height);
            float[][] brightnessMatrix = GetBrightnessMatrix(Brightness);
            float[][] contrastMatrix = GetContrastMatrix(Contrast);
            float[][] saturationMatrix = GetSaturationMatrix(Saturation);
            // Multiply(a, b) returns b×a. Under GDI+'s row-vector convention the combined matrix
            // therefore applies saturation first, then contrast, then brightness.
            float[][] colorMatrix = Multiply(brightnessMatrix, contrastMatrix);
            colorMatrix = Multiply(colorMatrix, saturationMatrix);
            var imageAttributes = new ImageAttributes();
            imageAttributes.ClearColorMatrix();
            imageAttributes.SetColorMatrix(new ColorMatrix(colorMatrix), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            // Gamma is set separately on the same attributes rather than folded into the matrix.
            imageAttributes.SetGamma(Gamma, ColorAdjustType.Bitmap);
            Graphics g = Graphics.FromImage(_adjustedImage);
            g.DrawImage(_originalImage, new Rectangle(0, 0, _adjustedImage.Width, _adjustedImage.Height), 0, 0, _originalImage.Width, _originalImage.Height, GraphicsUnit.Pixel, imageAttributes);
            g.Dispose();
            imageAttributes.Dispose();
        }

        /// <summary>
        /// For each column j of f1, cached in column, product[i][j] is row i of f2 times that
        /// column, so the result is f2×f1 for 5×5 inputs.
        /// </summary>
        private float[][] Multiply(float[][] f1, float[][] f2)
        {
            var product = new float[5][];

            for (int r = 0; r < 5; r++)
                product[r] = new float[5];

            const int dimension = 5;
            var column = new float[dimension];

            for (int j = 0; j < dimension; j++)
            {
                for (int k = 0; k < dimension; k++)
                {
                    column[k] = f1[k][j];
                }

                for (int i = 0; i < dimension; i++)
                {
                    float[] row = f2[i];
                    float s = 0;

                    for (int k = 0; k < dimension; k++)
                    {
                        s += row[k] * column[k];
                    }

                    product[i][j] = s;
                }
            }

            return product;
        }

        public Task LoadImageAsync(string path)
        {
            // Invoke needs a window handle, and the form may never have been shown yet.
            if (!IsHandleCreated)
                CreateHandle();

            return Task.Factory.StartNew(() =>
            {
                Bitmap bitmap;
                using (var image = Image.FromFile(path))
                {
                    // Image.FromFile keeps the file open until disposed, so copying into a new
                    // Bitmap lets the using block release the file.
                    bitmap = new Bitmap(image);
                }

                // Control sizes must be set on the UI thread, not on the worker; the picture is taken
                // and drawn there too, so that no paint or slider reads it while it changes.
                Invoke((MethodInvoker)(() =>
                {
                    _originalImage?.Dispose();
                    _originalImage = bitmap;
                    SetSize(GetImageSize(), _zoomFactor);
                    ApplyModifications();
                    PbImage.Invalidate();
                }));
            });
        }

        private void PictureBoxOnPaint(object sender, PaintEventArgs e)
        {
            if (_adjustedImage != null)
            {
                // Nearest-neighbor scaling shows each source pixel as a sharp 2×2 or 3×3 block
                // instead of a blurred one.
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                e.Graphics.DrawImage(_adjustedImage, new Rectangle(0, 0, _adjustedImage.Width * _zoomFactor, _adjustedImage.Height * _zoomFactor));
            }
        }

        #endregion

        #region Event Handlers

        public new void Show(IWin32Window owner)
        {
            // The first call leaves the menu check to the Shown event.
            if (_shownFirst)
                OnShown(this, EventArgs.Empty);
            else
                _shownFirst = true;
            base.Show(owner);
        }

        public new void Hide()
        {
            // Keeps the main window's menu check in step with visibility, including hides
            // triggered from OnFormClosing.
            _frmMain.MnuWindowInputImage.Checked = false;
            base.Hide();
        }

        private void OnShown(object sender, EventArgs e)
        {
            _frmMain.MnuWindowInputImage.Checked = true;
        }

        private void BtnZoomClick(object sender, EventArgs e)
        {
            // An unknown sender leaves the zoom unchanged, but the window is still resized.
            if (sender == BtnZoom1x) _zoomFactor = 1;
            else if (sender == BtnZoom2x) _zoomFactor = 2;
            else if (sender == BtnZoom3x) _zoomFactor = 3;

            SetSize(GetImageSize(), _zoomFactor);
        }

        /// <summary>
        /// Shared by all four sliders; each change re-renders the whole picture from
        /// _originalImage.
        /// </summary>
        private void OnTrackBarValueChanged(object sender, EventArgs e)
        {
            ApplyModifications();
            PbImage.Invalidate();
        }

        #endregion

        #region Public Methods

        public void SaveSettings()
        {
            // The constructor reads these values back; (0,0) would be taken as never saved.
            Properties.Settings.Default.FrmInputImageX = DesktopLocation.X;
            Properties.Settings.Default.FrmInputImageY = DesktopLocation.Y;
            Properties.Settings.Default.FrmInputImageZoomFactor = _zoomFactor;
            Properties.Settings.Default.Save();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide, so the form can be shown again; other close
            // reasons proceed normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void CopyImage(Image source, Image dest)
        {
            using (Graphics g = Graphics.FromImage(dest))
            {
                // The copied area is the smaller of the two sizes in each dimension. A 300×220
                // source in a 320×200 frame copies 300×200 to the top-left corner, and the
                // rightmost 20 columns stay black.
                int width = (source.Size.Width < dest.Width) ? source.Size.Width : dest.Width;
                int height = (source.Size.Height < dest.Height) ? source.Size.Height : dest.Height;
                var bmRct = new Rectangle(0, 0, width, height);

                g.Clear(Color.Black);
                g.DrawImage(source, bmRct, bmRct, GraphicsUnit.Pixel);
            }
        }

        public Task<Size> SaveAdjustedImageAsync(string path, bool extendCrop)
        {
            // Throws before any picture has been loaded and adjusted.
            if (_adjustedImage == null)
                throw new ArgumentNullException(nameof(_adjustedImage));

            // The task saves its own copy, so a slider that redraws the picture meanwhile does not
            // dispose it under the save.
            var adjustedImage = new Bitmap(_adjustedImage);

            return Task.Factory.StartNew(() =>
            {
                Image image;

                if (extendCrop)
                {
                    image = new Bitmap(320, 200);
                    CopyImage(adjustedImage, image);
                }
                else
                {
                    image = adjustedImage;
                }

                image.Save(path, ImageFormat.Bmp);
                // The size actually written is returned: 320×200 with extendCrop, otherwise the
                // adjusted picture's size.
                var size = image.Size;
                // The temporary 320×200 bitmap and the copy are disposed here; _adjustedImage
                // belongs to the form.
                if (extendCrop)
                    image.Dispose();
                adjustedImage.Dispose();

                return size;
            });
        }

        #endregion
    }
}
