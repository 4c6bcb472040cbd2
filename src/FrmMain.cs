/*
 * Main window of a GUI that turns an input image into settings for a converter run and shows the
 * result. Each settings control raises OnSettingChanged, which copies all controls into
 * _conversionSettings; ShowSettings does the reverse for loaded settings, with _updatingControls
 * suppressing the write-back. ConvertAsync saves the adjusted input image into the work folder,
 * builds a command line from the settings with GetCommandLine, runs the converter, then shows its
 * log and state and loads the output image. Recent image and settings paths live in
 * Properties.Settings and feed the two recent menus. The work folder is created in the constructor
 * and deleted on closing.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Alphaleonis.Win32.Filesystem;
using DfliConv2Gui.Converter.Enums;

namespace DfliConv2Gui
{
    internal partial class FrmMain : Form
    {
        #region Fields

        /// <summary>
        /// AddRecent trims each list to this many entries: with 10 stored and a new path inserted
        /// at the front, the count becomes 11 and index 10, the oldest, is removed.
        /// </summary>
        private const int MaxRecentEntries = 10;

        /// <summary>
        /// Indexed by GraphicModes; General FLI builds its own parameter from the colour and
        /// raster-line modes.
        /// </summary>
        private static readonly string[] GraphicModeParameters = { "hires", "hires+", "hires-dfli", "multi", "multi+", "multi-dfli" };

        /// <summary>
        /// Fixed colour K is offered when the mode supports any one of these features.
        /// </summary>
        private static readonly ConverterFeatures[][] ColorFeatures =
        {
            new[] { ConverterFeatures.Color0, ConverterFeatures.Color0s },
            new[] { ConverterFeatures.Color1s },
            new[] { ConverterFeatures.Color2s },
            new[] { ConverterFeatures.Color3, ConverterFeatures.Color3s }
        };

        private readonly FrmInputImage _frmInputImage;
        private readonly FrmOutputImage _frmOutputImage;
        /// <summary>
        /// One converter instance serves every run; its Log, State, ResultFileType and ResultFiles
        /// are read after ConvertAsync and by the save-result path.
        /// </summary>
        private readonly Converter.Converter _converter = new Converter.Converter();
        /// <summary>
        /// Mutated in place by OnSettingChanged and replaced as a whole by ShowSettings when
        /// settings are loaded.
        /// </summary>
        private ConversionSettings _conversionSettings = new ConversionSettings();
        /// <summary>
        /// One combo per character of the General FLI raster string; the eight are created in the
        /// constructor.
        /// </summary>
        private readonly ComboBox[] _cbRasterModes = new ComboBox[8];
        /// <summary>
        /// Index k lines up with ColorFeatures[k] and with the Color{k}Colors settings.
        /// </summary>
        private readonly CheckBox[] _chkColors;
        private readonly ComboBox[] _ccbColors;
        /// <summary>
        /// True only inside ShowSettings.
        /// </summary>
        private bool _updatingControls;

        #endregion

        #region Construction & Destruction

        public FrmMain()
        {
            // Must run first, because everything below uses the designer's controls.
            InitializeComponent();

            // Paths is initialised before the work folder path is used.
            Paths.Init();
            Directory.CreateDirectory(Paths.WorkFolder);
            // Palettes must be ready before CbPalette is filled from Palettes.Names.
            Palettes.Initialize();

            // A stored position of (0, 0) counts as never saved, and the window keeps its default
            // place.
            if (Properties.Settings.Default.FrmMainX != 0 || Properties.Settings.Default.FrmMainY != 0)
            {
                // Manual start position is needed, otherwise the form ignores DesktopLocation when
                // shown.
                StartPosition = FormStartPosition.Manual;
                DesktopLocation = new Point(Properties.Settings.Default.FrmMainX, Properties.Settings.Default.FrmMainY);
            }

            _chkColors = new[] { ChkColor0, ChkColor1, ChkColor2, ChkColor3 };
            _ccbColors = new ComboBox[] { CcbColor0, CcbColor1, CcbColor2, CcbColor3 };

            // The combos hold the enum values themselves, so OnSettingChanged casts SelectedItem
            // back and ShowSettings selects by value.
            CbGraphicMode.Items.AddRange(Enum.GetValues(typeof(GraphicModes)).Cast<object>().ToArray());
            CbGeneralFliColorMode.Items.AddRange(Enum.GetValues(typeof(GeneralFliColorModes)).Cast<object>().ToArray());
            CbDitheringMethod.Items.AddRange(Enum.GetValues(typeof(DitheringMethods)).Cast<object>().ToArray());
            CbPalette.Items.AddRange(Palettes.Names);
            // A raster combo's SelectedIndex is cast straight to GeneralFliRasterModes, and
            // GetCommandLine maps the mode back through RasterModeChars, so the order of
            // RasterModeChars must match the enum order.
            for (var i = 0; i < _cbRasterModes.Length; i++)
            {
                _cbRasterModes[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 36 };
                _cbRasterModes[i].Items.AddRange(ConversionSettings.RasterModeChars);
                _cbRasterModes[i].SelectedIndexChanged += OnSettingChanged;
                FlpGeneralFliRasterModes.Controls.Add(_cbRasterModes[i]);
            }

            // Both windows must exist before ShowSettings, which writes the slider values into
            // _frmInputImage.
            _frmInputImage = new FrmInputImage(this);
            _frmOutputImage = new FrmOutputImage(this);

            // Fills the controls from the default settings; the guard keeps the resulting change
            // events from writing back.
            ShowSettings(_conversionSettings);
            FillRecentMenus();
        }

        /// <summary>
        /// The image windows are shown with this form as owner once it is on screen, restoring
        /// their visibility from the last session.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.FrmInputImageVisible)
                _frmInputImage.Show(this);
            if (Properties.Settings.Default.FrmOutputImageVisible)
                _frmOutputImage.Show(this);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Any running conversion is cancelled before the work folder it uses is deleted below.
            _converter.Cancel();

            Properties.Settings.Default.FrmMainX = DesktopLocation.X;
            Properties.Settings.Default.FrmMainY = DesktopLocation.Y;
            Properties.Settings.Default.FrmInputImageVisible = _frmInputImage.Visible;
            Properties.Settings.Default.FrmOutputImageVisible = _frmOutputImage.Visible;
            _frmInputImage.SaveSettings();
            _frmOutputImage.SaveSettings();

            // Recursive delete removes the saved input image and the converter output with the
            // folder.
            Directory.Delete(Paths.WorkFolder, true);
        }

        #endregion

        #region Settings

        /// <summary>
        /// An unchecked box gives null, meaning no fixed colour; a checked box with index 5
        /// selected gives 5.
        /// </summary>
        private static byte? GetColor(CheckBox checkBox, ComboBox comboBox) =>
            checkBox.Checked ? (byte?)comboBox.SelectedIndex : null;

        /// <summary>
        /// Null unchecks the box and still selects index 0, so the combo always has a selection; 7
        /// checks it and selects index 7.
        /// </summary>
        private static void SetColor(CheckBox checkBox, ComboBox comboBox, byte? color)
        {
            checkBox.Checked = color.HasValue;
            comboBox.SelectedIndex = color ?? 0;
        }

        /// <summary>
        /// True when any listed feature is supported by the current mode, so an empty list gives
        /// false; for ColorFeatures[0] either Color0 or Color0s is enough.
        /// </summary>
        private bool IsSupported(params ConverterFeatures[] features)
        {
            var graphicMode = _conversionSettings.GraphicMode;
            // Only General FLI takes the colour mode; the other modes have fixed feature lists.
            var colorMode = graphicMode == GraphicModes.GeneralFLI ? _conversionSettings.GeneralFliColorMode : (GeneralFliColorModes?)null;
            return features.Any(feature => _converter.IsFeatureSupported(graphicMode, colorMode, feature));
        }

        /// <summary>
        /// Works from _conversionSettings, not from the controls, so it must run after the settings
        /// are updated.
        /// </summary>
        private void UpdateEnabledControls()
        {
            var generalFli = _conversionSettings.GraphicMode == GraphicModes.GeneralFLI;
            CbGeneralFliColorMode.Enabled = generalFli;
            foreach (var cbRasterMode in _cbRasterModes)
                cbRasterMode.Enabled = generalFli;

            for (var k = 0; k < _chkColors.Length; k++)
            {
                _chkColors[k].Enabled = IsSupported(ColorFeatures[k]);
                // A colour combo is usable only when its checkbox is both offered by the mode and
                // ticked; the border colour below depends only on its checkbox.
                _ccbColors[k].Enabled = _chkColors[k].Enabled && _chkColors[k].Checked;
            }
            CcbBorderColor.Enabled = ChkBorderColor.Checked;
            ChkXShifts.Enabled = IsSupported(ConverterFeatures.XShifts);
        }

        /// <summary>
        /// Every settings control writes its value into the conversion settings.
        /// </summary>
        private void OnSettingChanged(object sender, EventArgs e)
        {
            // While the controls take the values of loaded settings, half-set controls are not read
            // back.
            if (_updatingControls)
                return;

            // Any single change rereads every control, not just the sender; each combo needs a
            // selection here, as a null SelectedItem cannot be cast to an enum.
            var cs = _conversionSettings;
            cs.GraphicMode = (GraphicModes)CbGraphicMode.SelectedItem;
            cs.GeneralFliColorMode = (GeneralFliColorModes)CbGeneralFliColorMode.SelectedItem;
            cs.GeneralFliRasterModes = _cbRasterModes.Select(cb => (GeneralFliRasterModes)cb.SelectedIndex).ToArray();
            cs.DitheringMethod = (DitheringMethods)CbDitheringMethod.SelectedItem;
            cs.PaletteName = (string)CbPalette.SelectedItem;
            cs.BorderColor = GetColor(ChkBorderColor, CcbBorderColor);
            cs.Color0Colors = GetColor(ChkColor0, CcbColor0);
            cs.Color1Colors = GetColor(ChkColor1, CcbColor1);
            cs.Color2Colors = GetColor(ChkColor2, CcbColor2);
            cs.Color3Colors = GetColor(ChkColor3, CcbColor3);
            // Indeterminate becomes null; GetCommandLine adds -nx only for false.
            cs.OptimizedXShifts = ChkXShifts.CheckState == CheckState.Indeterminate ? (bool?)null : ChkXShifts.Checked;
            cs.ExtendCrop = ChkExtendCrop.Checked;
            cs.AdditionalParameters = TxtAdditionalParameters.Text;

            // A change such as switching graphic mode re-evaluates which colour and x-shift
            // controls are offered.
            UpdateEnabledControls();
        }

        private void ShowSettings(ConversionSettings cs)
        {
            // Each assignment below raises change events; without the guard they would write
            // half-updated controls into the old settings object.
            _updatingControls = true;

            CbGraphicMode.SelectedItem = cs.GraphicMode;
            CbGeneralFliColorMode.SelectedItem = cs.GeneralFliColorMode;
            // The settings must hold at least eight raster modes, one per combo.
            for (var i = 0; i < _cbRasterModes.Length; i++)
                _cbRasterModes[i].SelectedIndex = (int)cs.GeneralFliRasterModes[i];
            CbDitheringMethod.SelectedItem = cs.DitheringMethod;
            CbPalette.SelectedItem = cs.PaletteName;
            SetColor(ChkBorderColor, CcbBorderColor, cs.BorderColor);
            SetColor(ChkColor0, CcbColor0, cs.Color0Colors);
            SetColor(ChkColor1, CcbColor1, cs.Color1Colors);
            SetColor(ChkColor2, CcbColor2, cs.Color2Colors);
            SetColor(ChkColor3, CcbColor3, cs.Color3Colors);
            ChkXShifts.CheckState = cs.OptimizedXShifts == null ? CheckState.Indeterminate : cs.OptimizedXShifts.Value ? CheckState.Checked : CheckState.Unchecked;
            ChkExtendCrop.Checked = cs.ExtendCrop;
            TxtAdditionalParameters.Text = cs.AdditionalParameters;

            // Each slider redraws the Input Image window.
            _frmInputImage.Brightness = cs.Brightness;
            _frmInputImage.Contrast = cs.Contrast;
            _frmInputImage.Gamma = cs.Gamma;
            _frmInputImage.Saturation = cs.Saturation;

            // Assigned only after the controls are set, and before UpdateEnabledControls, which
            // reads it.
            _conversionSettings = cs;
            _updatingControls = false;
            UpdateEnabledControls();
        }

        internal void SaveConversionSettings(string path)
        {
            // The current slider values are copied in just before writing, so the file holds the
            // adjustments the user sees.
            _conversionSettings.Brightness = _frmInputImage.Brightness;
            _conversionSettings.Contrast = _frmInputImage.Contrast;
            _conversionSettings.Gamma = _frmInputImage.Gamma;
            _conversionSettings.Saturation = _frmInputImage.Saturation;
            _conversionSettings.SaveToFile(path);

            Properties.Settings.Default.RecentSettings = AddRecent(Properties.Settings.Default.RecentSettings, path);
            FillRecentMenus();
        }

        internal void LoadConversionSettings(string path)
        {
            ConversionSettings cs;
            try
            {
                // On a load error the message is shown and the current settings and recent list
                // stay unchanged.
                cs = ConversionSettings.LoadFromFile(path);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowSettings(cs);

            Properties.Settings.Default.RecentSettings = AddRecent(Properties.Settings.Default.RecentSettings, path);
            FillRecentMenus();
        }

        #endregion

        #region Recent Files

        private static StringCollection AddRecent(StringCollection recent, string path)
        {
            // Remove then Insert moves an already listed path to the front instead of duplicating
            // it; a null list starts empty. The caller stores the returned collection back into
            // the settings.
            recent = recent ?? new StringCollection();
            recent.Remove(path);
            recent.Insert(0, path);
            while (recent.Count > MaxRecentEntries)
                recent.RemoveAt(MaxRecentEntries);
            return recent;
        }

        private static void FillRecentMenu(ToolStripMenuItem menu, StringCollection recent, Action<string> open)
        {
            menu.DropDownItems.Clear();
            // Each item calls open with its own path, since the foreach variable is captured per
            // iteration; a null or empty list leaves the menu disabled.
            if (recent != null)
                foreach (var path in recent)
                    menu.DropDownItems.Add(path, null, (sender, e) => open(path));
            menu.Enabled = menu.DropDownItems.Count > 0;
        }

        private void FillRecentMenus()
        {
            FillRecentMenu(MnuFileRecentImages, Properties.Settings.Default.RecentFiles, OpenRecentImage);
            FillRecentMenu(MnuFileRecentSettings, Properties.Settings.Default.RecentSettings, OpenRecentSettings);
        }

        /// <summary>
        /// A recent file that no longer exists is reported and leaves the list.
        /// </summary>
        private bool RecentFileExists(StringCollection recent, string path)
        {
            if (File.Exists(path))
                return true;

            // The path is removed from the very collection held in the settings, and both menus
            // are rebuilt so the stale item disappears.
            MessageBox.Show(this, string.Format(Properties.Resources.ErrMsgFileXYNotFound, path), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            recent.Remove(path);
            FillRecentMenus();
            return false;
        }

        /// <summary>
        /// Async void because it is invoked through the Action&lt;string&gt; callback of a menu
        /// item.
        /// </summary>
        private async void OpenRecentImage(string path)
        {
            if (RecentFileExists(Properties.Settings.Default.RecentFiles, path))
                await OpenImageAsync(path);
        }

        private void OpenRecentSettings(string path)
        {
            if (RecentFileExists(Properties.Settings.Default.RecentSettings, path))
                LoadConversionSettings(path);
        }

        #endregion

        #region Image & Conversion

        internal async Task OpenImageAsync(string path)
        {
            // The path enters the recent list only after the image has loaded.
            await _frmInputImage.LoadImageAsync(path);
            if (!_frmInputImage.Visible)
                _frmInputImage.Show(this);

            Properties.Settings.Default.RecentFiles = AddRecent(Properties.Settings.Default.RecentFiles, path);
            FillRecentMenus();

            // Convert stays disabled while a conversion is running, which is when Cancel is
            // enabled.
            BtnConvert.Enabled = !BtnCancel.Enabled;
        }

        internal string GetCommandLine()
        {
            var cs = _conversionSettings;
            // General FLI builds gfli('m' or 'h', then eight raster characters); other modes index
            // GraphicModeParameters, so the first six GraphicModes values must keep that order,
            // for example index 3 giving multi.
            var mode = cs.GraphicMode == GraphicModes.GeneralFLI
                ? $"gfli('{(cs.GeneralFliColorMode == GeneralFliColorModes.Multi ? "m" : "h")}','{string.Concat(cs.GeneralFliRasterModes.Select(m => ConversionSettings.RasterModeChars[(int)m]))}')"
                : GraphicModeParameters[(int)cs.GraphicMode];

            // The dithering enum name is lowercased and the palette name is mapped to its file.
            var sb = new StringBuilder($@"-i ""{Paths.InputImage}"" -o ""{Paths.OutputImageBase}"" -p -m {mode} -d {cs.DitheringMethod.ToString().ToLowerInvariant()} -pal ""{Palettes.GetFilename(cs.PaletteName)}""");
            if (cs.BorderColor.HasValue)
                sb.Append($" -r border={cs.BorderColor}");
            var colors = new[] { cs.Color0Colors, cs.Color1Colors, cs.Color2Colors, cs.Color3Colors };
            // A stored colour is sent only while the mode supports it, so a value kept from
            // another mode is dropped; colour 2 set to 6 adds " -r color2...color2_99999=6".
            for (var k = 0; k < colors.Length; k++)
                if (colors[k].HasValue && IsSupported(ColorFeatures[k]))
                    sb.Append($" -r color{k}...color{k}_99999={colors[k]}");
            if (cs.OptimizedXShifts == false && IsSupported(ConverterFeatures.XShifts))
                sb.Append(" -nx");
            // Free-form parameters are appended verbatim, last.
            if (!string.IsNullOrEmpty(cs.AdditionalParameters))
                sb.Append(" " + cs.AdditionalParameters);
            return sb.ToString();
        }

        internal async Task ConvertAsync()
        {
            // Convert is disabled first so a second run cannot start while this one is pending.
            BtnConvert.Enabled = false;
            MnuFileSaveResult.Enabled = false;
            LblState.Text = ConverterStates.Busy.ToString();

            await _frmInputImage.SaveAdjustedImageAsync(Paths.InputImage, _conversionSettings.ExtendCrop);
            // Cancel is enabled only while the converter itself runs, not while the input image is
            // being saved.
            BtnCancel.Enabled = true;
            await _converter.ConvertAsync(GetCommandLine());
            BtnCancel.Enabled = false;

            TxtLog.Text = _converter.Log;
            LblState.Text = _converter.State.ToString();
            if (_converter.State == ConverterStates.Done)
            {
                // The output is loaded only when the run ends Done; an unset border colour is
                // passed as 0.
                await _frmOutputImage.LoadImageAsync(Paths.OutputImage, _conversionSettings.PaletteName, _conversionSettings.BorderColor ?? 0);
                if (!_frmOutputImage.Visible)
                    _frmOutputImage.Show(this);
                // Save result is offered only when there is at least one result file, which
                // SaveResult relies on.
                MnuFileSaveResult.Enabled = _converter.ResultFiles.Count > 0;
            }
            BtnConvert.Enabled = true;
        }

        /// <summary>
        /// A prg result is copied to the file path; bin results go into the folder path under their
        /// own names.
        /// </summary>
        internal void SaveResult(string path)
        {
            // The first result file is copied over any existing target.
            if (_converter.ResultFileType == ConversionResultFileTypes.Prg)
                File.Copy(_converter.ResultFiles[0], path, true);
            else
                foreach (var file in _converter.ResultFiles)
                    File.Copy(file, Path.Combine(path, Path.GetFileName(file)), true);
        }

        #endregion

        #region Event Handlers

        private async void MnuFileOpenImageClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Pictures|*.png;*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff|All files|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    await OpenImageAsync(dialog.FileName);
        }

        private void MnuFileLoadSettingsClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Settings (*.txt)|*.txt|All files|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadConversionSettings(dialog.FileName);
        }

        private void MnuFileSaveSettingsClick(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Settings (*.txt)|*.txt", DefaultExt = "txt" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveConversionSettings(dialog.FileName);
        }

        private void MnuFileSaveResultClick(object sender, EventArgs e)
        {
            // The dialog matches how SaveResult reads its path: a file name for prg, a folder for
            // other types.
            if (_converter.ResultFileType == ConversionResultFileTypes.Prg)
            {
                using (var dialog = new SaveFileDialog { Filter = "PRG files (*.prg)|*.prg", DefaultExt = "prg" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SaveResult(dialog.FileName);
            }
            else
            {
                using (var dialog = new FolderBrowserDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SaveResult(dialog.SelectedPath);
            }
        }

        private void MnuFileExitClick(object sender, EventArgs e) => Close();

        /// <summary>
        /// Toggles the window's visibility, re-showing it with this form as owner.
        /// </summary>
        private void MnuWindowInputImageClick(object sender, EventArgs e)
        {
            if (_frmInputImage.Visible)
                _frmInputImage.Hide();
            else
                _frmInputImage.Show(this);
        }

        private void MnuWindowOutputImageClick(object sender, EventArgs e)
        {
            if (_frmOutputImage.Visible)
                _frmOutputImage.Hide();
            else
                _frmOutputImage.Show(this);
        }

        private async void BtnConvertClick(object sender, EventArgs e) => await ConvertAsync();

        /// <summary>
        /// Cancel is only enabled while the converter run is being awaited in ConvertAsync.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e) => _converter.Cancel();

        #endregion
    }
}
