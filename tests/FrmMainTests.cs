using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DfliConv2Gui.Converter.Enums;
using DfliConv2Gui.Properties;
using Xunit;

namespace DfliConv2Gui.Tests
{
    /// <summary>
    /// What the main window does, one test each, as a user starts and drives it.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Makes the input window visible first so the picture has a window to show in, then waits
        /// for the open to finish. The default size of 320 by 200 is what later tests rely on for
        /// the 320 by 200 preview and the 160 * 200 bytes of a prg file. The caller owns the
        /// returned window and must close it.
        /// </summary>
        private static FrmMain StartWithPicture(int width = 320, int height = 200)
        {
            Settings.Default.FrmInputImageVisible = true;
            var frmMain = Ui.Start();
            Ui.Wait(frmMain.OpenImageAsync(Ui.Picture(width, height)));
            return frmMain;
        }

        [Fact]
        public void StartFillsTheSettingsAndShowsTheImageWindowsWhereTheyWere()
        {
            // These are set before the start, so the assertions below show that the window read
            // them rather than kept its own defaults.
            Settings.Default.FrmInputImageVisible = true;
            Settings.Default.FrmOutputImageVisible = false;
            Settings.Default.FrmInputImageX = 123;
            Settings.Default.FrmInputImageY = 45;
            using (var frmMain = Ui.Start())
            {
                // The mode list must hold every enum name, one for one, in the order Enum.GetNames
                // gives, which is by value.
                Assert.Equal(Enum.GetNames(typeof(GraphicModes)), frmMain.CbGraphicMode.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(GraphicModes.MultiDFLI, frmMain.CbGraphicMode.SelectedItem);
                Assert.Equal(Enum.GetNames(typeof(DitheringMethods)), frmMain.CbDitheringMethod.Items.Cast<object>().Select(o => o.ToString()));
                // The order in which palettes are found is not fixed, so the names are sorted
                // before they are compared, and there must be exactly these two.
                Assert.Equal(new[] { "TED-default", "TED-grey" }, frmMain.CbPalette.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("TED-default", frmMain.CbPalette.SelectedItem);
                Assert.NotNull(Palettes.Default);
                Assert.Equal("01 White #0", frmMain.CcbColor0.Items[1]);
                Assert.True(Directory.Exists(Paths.WorkFolder));

                var input = Ui.InputImage(frmMain);
                Assert.True(input.Visible);
                // The window must come back at the stored X and Y, not where the system would
                // place it.
                Assert.Equal(new Point(123, 45), input.DesktopLocation);
                Assert.True(frmMain.MnuWindowInputImage.Checked);
                Assert.False(frmMain.MnuWindowOutputImage.Checked);
                frmMain.Close();
            }
        }

        [Fact]
        public void OpenImageShowsItAndPutsItFirstInTheRecentList()
        {
            var older = Ui.Picture(10, 10);
            var picture = Ui.Picture(100, 50);
            // The picture about to be opened is already second in the list. The assertion below
            // shows that it moves to the front and is not added twice, so the list stays at two
            // entries.
            Settings.Default.RecentFiles = new StringCollection { older, picture };
            Settings.Default.FrmInputImageVisible = false;
            Settings.Default.FrmInputImageZoomFactor = 2;
            using (var frmMain = Ui.Start())
            {
                // Convert stays disabled until an image is open.
                Assert.False(frmMain.BtnConvert.Enabled);
                Ui.Wait(frmMain.OpenImageAsync(picture));

                var input = Ui.InputImage(frmMain);
                // The input window was set hidden, but opening an image shows it anyway.
                Assert.True(input.Visible);
                // Zoom factor 2 doubles the 100 by 50 picture to 200 by 100.
                Assert.Equal(new Size(200, 100), Ui.Find<PictureBox>(input, "PbImage").Size);
                Assert.Equal(new[] { picture, older }, Settings.Default.RecentFiles.Cast<string>());
                Assert.Equal(picture, frmMain.MnuFileRecentImages.DropDownItems[0].Text);
                Assert.True(frmMain.BtnConvert.Enabled);
                frmMain.Close();
            }
        }

        [Fact]
        public void ARecentImageThatIsGoneIsReportedAndLeavesTheList()
        {
            var existing = Ui.Picture(40, 20);
            // The test depends on no file of this name existing in the temp folder.
            var missing = Path.Combine(Path.GetTempPath(), "dfliconv2gui-missing.png");
            Settings.Default.RecentFiles = new StringCollection { missing, existing };
            using (var frmMain = Ui.Start())
            {
                // Clicking the missing entry must give exactly one report, and the entry is then
                // removed from both the setting and the menu.
                Assert.Equal(1, Ui.DismissMessages(() => frmMain.MnuFileRecentImages.DropDownItems[0].PerformClick()));
                Assert.Equal(new[] { existing }, Settings.Default.RecentFiles.Cast<string>());
                Assert.Equal(existing, frmMain.MnuFileRecentImages.DropDownItems.Cast<ToolStripItem>().Single().Text);

                // This click starts the open without handing back a task, so the test waits for
                // Convert to become enabled, which the open test shows happens once an image is
                // loaded.
                frmMain.MnuFileRecentImages.DropDownItems[0].PerformClick();
                Ui.Wait(() => frmMain.BtnConvert.Enabled);
                Assert.True(frmMain.BtnConvert.Enabled);
                frmMain.Close();
            }
        }

        [Fact]
        public void TheSlidersAndTheirNumberBoxesRedrawTheInputPicture()
        {
            Settings.Default.FrmInputImageVisible = true;
            using (var frmMain = Ui.Start())
            {
                Ui.Wait(frmMain.OpenImageAsync(Ui.Picture(20, 10, Color.FromArgb(100, 50, 50))));
                var input = Ui.InputImage(frmMain);
                var adjusted = Path.Combine(Paths.WorkFolder, "adjusted.bmp");
                // Saves the adjusted input to the work folder and reads one pixel back, so every
                // check sees the image as the sliders left it.
                Color Pixel()
                {
                    Ui.Wait(input.SaveAdjustedImageAsync(adjusted, false));
                    using (var bitmap = new Bitmap(adjusted))
                        return bitmap.GetPixel(5, 5);
                }

                // With no adjustment the pixel must come back unchanged.
                Assert.Equal(Color.FromArgb(100, 50, 50).ToArgb(), Pixel().ToArgb());
                // Setting the number box beside the brightness slider must be enough to redraw.
                // The range 145 to 155 allows for rounding around 150 from the starting red of
                // 100.
                Ui.Find<NumericUpDown>(Ui.Find<Control>(input, "TbBrightness"), "Nud").Value = 0.2m;
                Assert.InRange(Pixel().R, 145, 155);
                // Zero saturation must leave a grey pixel, with all three channels equal.
                input.Saturation = 0;
                var grey = Pixel();
                Assert.Equal(grey.R, grey.G);
                Assert.Equal(grey.G, grey.B);

                // A range above the first one, set lower bound first.
                using (var trackBar = new UserControls.TrackBar { Minimum = 2, Maximum = 5 })
                    Assert.Equal(2, trackBar.Value);
                frmMain.Close();
            }
        }

        [Fact]
        public void ZoomButtonsResizeBothImageWindows()
        {
            // The output window is made visible here, otherwise there would be no output window to
            // zoom.
            Settings.Default.FrmOutputImageVisible = true;
            using (var frmMain = StartWithPicture(100, 50))
            {
                var input = Ui.InputImage(frmMain);
                // 3x makes the 100 by 50 picture 300 by 150, and 1x restores the size of the
                // picture itself.
                Ui.Find<Button>(input, "BtnZoom3x").PerformClick();
                Assert.Equal(new Size(300, 150), Ui.Find<PictureBox>(input, "PbImage").Size);
                Ui.Find<Button>(input, "BtnZoom1x").PerformClick();
                Assert.Equal(new Size(100, 50), Ui.Find<PictureBox>(input, "PbImage").Size);

                var output = Ui.OutputImage(frmMain);
                Ui.Find<Button>(output, "BtnZoom2x").PerformClick();
                // The output box doubles to 640 by 400 although the input is 100 by 50 and nothing
                // has been converted, so its size at 1x is 320 by 200 here.
                Assert.Equal(new Size(640, 400), Ui.Find<PictureBox>(output, "PbImage").Size);
                frmMain.Close();
            }
        }

        [Fact]
        public void TheWindowMenuAndTheCloseBoxShowAndHideTheImageWindows()
        {
            Settings.Default.FrmInputImageVisible = true;
            Settings.Default.FrmOutputImageVisible = false;
            using (var frmMain = Ui.Start())
            {
                var input = Ui.InputImage(frmMain);
                // Each menu click toggles the window, and the check mark follows the window's
                // visibility.
                frmMain.MnuWindowInputImage.PerformClick();
                Assert.False(input.Visible);
                Assert.False(frmMain.MnuWindowInputImage.Checked);
                frmMain.MnuWindowInputImage.PerformClick();
                Ui.Pump(100);
                Assert.True(input.Visible);
                Assert.True(frmMain.MnuWindowInputImage.Checked);

                frmMain.MnuWindowOutputImage.PerformClick();
                Ui.Pump(100);
                var output = Ui.OutputImage(frmMain);
                Assert.True(output.Visible);
                Assert.True(frmMain.MnuWindowOutputImage.Checked);
                // Closing an image window with its close box only hides it: it must not be
                // disposed, and the menu item loses its check.
                output.Close();
                Assert.False(output.Visible);
                Assert.False(output.IsDisposed);
                Assert.False(frmMain.MnuWindowOutputImage.Checked);
                frmMain.Close();
            }
        }

        /// <summary>
        /// The mode arguments are typed object, so they are compared with Equals rather than ==.
        /// Each colours string gives the Enabled state of ChkColor0 to ChkColor3 as 1 or 0: hires
        /// has colours 0 and 1, multi has all four, general FLI in multicolour has only colour 3,
        /// and general FLI in hires has none.
        /// </summary>
        [Theory]
        [InlineData(GraphicModes.Hires, GeneralFliColorModes.Multi, "1100", false)]
        [InlineData(GraphicModes.Multi, GeneralFliColorModes.Multi, "1111", false)]
        [InlineData(GraphicModes.GeneralFLI, GeneralFliColorModes.Multi, "0001", true)]
        [InlineData(GraphicModes.GeneralFLI, GeneralFliColorModes.Hires, "0000", true)]
        public void EachModeEnablesTheColoursAndXShiftsItHas(object mode, object colorMode, string colors, bool xShifts)
        {
            using (var frmMain = Ui.Start())
            {
                frmMain.CbGraphicMode.SelectedItem = mode;
                // The colour mode is set even for modes other than general FLI, where it must make
                // no difference.
                frmMain.CbGeneralFliColorMode.SelectedItem = colorMode;
                // With its box checked, colour 3's combo box is enabled exactly when the check box
                // is, which the next assertions test.
                frmMain.ChkColor3.Checked = true;

                Assert.Equal(colors, string.Concat(new[] { frmMain.ChkColor0, frmMain.ChkColor1, frmMain.ChkColor2, frmMain.ChkColor3 }.Select(c => c.Enabled ? "1" : "0")));
                Assert.Equal(colors[3] == '1', frmMain.CcbColor3.Enabled);
                Assert.Equal(xShifts, frmMain.ChkXShifts.Enabled);
                // The colour mode combo box and the raster control at index 7 are enabled only in
                // general FLI.
                Assert.Equal(GraphicModes.GeneralFLI.Equals(mode), frmMain.CbGeneralFliColorMode.Enabled);
                Assert.Equal(GraphicModes.GeneralFLI.Equals(mode), frmMain.FlpGeneralFliRasterModes.Controls[7].Enabled);
                frmMain.Close();
            }
        }

        [Fact]
        public void TheCommandLineTakesOnlyWhatTheModeHas()
        {
            using (var frmMain = Ui.Start())
            {
                frmMain.CbGraphicMode.SelectedItem = GraphicModes.Hires;
                frmMain.CbDitheringMethod.SelectedItem = DitheringMethods.Bayer4x4;
                frmMain.CbPalette.SelectedItem = "TED-grey";
                foreach (var check in new[] { frmMain.ChkColor0, frmMain.ChkColor1, frmMain.ChkColor2, frmMain.ChkColor3 })
                    check.Checked = true;
                // The value after "color1...color1_99999=" is this selected index, 113. Colour 0
                // keeps index 0.
                frmMain.CcbColor1.SelectedIndex = 113;
                frmMain.ChkXShifts.CheckState = CheckState.Unchecked;
                // Extra parameters go after everything the window builds.
                frmMain.TxtAdditionalParameters.Text = "-f bin";
                // All four colour boxes are checked, but hires passes only colours 0 and 1.
                // border=0 appears because the border box is checked at start, and there is no -nx
                // because X shifts are disabled in hires.
                Assert.Equal($"-i \"{Paths.InputImage}\" -o \"{Paths.OutputImageBase}\" -p -m hires -d bayer4x4 -pal \"{Palettes.GetFilename("TED-grey")}\" -r border=0 " +
                             "-r color0...color0_99999=0 -r color1...color1_99999=113 -f bin", frmMain.GetCommandLine());

                frmMain.CbGraphicMode.SelectedItem = GraphicModes.GeneralFLI;
                ((ComboBox)frmMain.FlpGeneralFliRasterModes.Controls[2]).SelectedIndex = 2;
                frmMain.ChkBorderColor.Checked = false;
                Assert.Contains("-m gfli('m','cl-lclll') ", frmMain.GetCommandLine());
                // Only colour 3 is left in general FLI. Because X shifts are unchecked here, -nx
                // is added, and it comes just before the extra parameters.
                Assert.EndsWith(" -r color3...color3_99999=0 -nx -f bin", frmMain.GetCommandLine());
                // Unchecking the border box removes the border restriction entirely, rather than
                // sending some other value.
                Assert.DoesNotContain("border", frmMain.GetCommandLine());
                frmMain.Close();
            }
        }

        [Fact]
        public void ConvertRunsTheConverterAndShowsTheLogAndThePreview()
        {
            // Hidden before the run, so the assertion below shows that a conversion brings the
            // output window up by itself.
            Settings.Default.FrmOutputImageVisible = false;
            Settings.Default.FrmOutputImageZoomFactor = 1;
            using (var frmMain = StartWithPicture())
            {
                var commandLine = frmMain.GetCommandLine();
                frmMain.BtnConvert.PerformClick();
                // Straight after the click the conversion is still running, which is why the test
                // waits for the button to come back.
                Assert.False(frmMain.BtnConvert.Enabled);
                Ui.Wait(() => frmMain.BtnConvert.Enabled);

                Assert.Equal("Done", frmMain.LblState.Text);
                // The log opens with the batch file and the exact command line that GetCommandLine
                // gave before the run.
                Assert.StartsWith(Path.Combine(Paths.DfliConv2Folder, "dfliconv2.bat") + " " + commandLine, frmMain.TxtLog.Text);
                Assert.Contains("Saved " + Paths.OutputImage, frmMain.TxtLog.Text);
                var output = Ui.OutputImage(frmMain);
                Assert.True(output.Visible);
                Assert.Equal(new Size(320, 200), Ui.Find<PictureBox>(output, "PbImage").Size);
                Assert.True(frmMain.MnuFileSaveResult.Enabled);
                Assert.True(frmMain.BtnConvert.Enabled);

                // Again with the Output Image window shown.
                Ui.Wait(frmMain.ConvertAsync());
                Assert.Equal("Done", frmMain.LblState.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void AWrongParameterOrAMissingConverterEndsInFailed()
        {
            using (var frmMain = StartWithPicture())
            {
                frmMain.TxtAdditionalParameters.Text = "-x";
                Ui.Wait(frmMain.ConvertAsync());

                Assert.Equal("Failed", frmMain.LblState.Text);
                Assert.Contains("unknown option -x", frmMain.TxtLog.Text);
                // After a failure there is nothing to save.
                Assert.False(frmMain.MnuFileSaveResult.Enabled);
                Assert.True(frmMain.BtnConvert.Enabled);

                frmMain.TxtAdditionalParameters.Text = "";
                var bat = Path.Combine(Paths.DfliConv2Folder, "dfliconv2.bat");
                File.Move(bat, bat + ".gone");
                // The finally block puts the batch file back even if the wait throws, since every
                // later conversion test needs it.
                try
                {
                    Ui.Wait(frmMain.ConvertAsync());
                }
                finally
                {
                    File.Move(bat + ".gone", bat);
                }
                Assert.Equal("Failed", frmMain.LblState.Text);
                // When the batch file is missing, the log still opens with its path.
                Assert.StartsWith(bat, frmMain.TxtLog.Text);
                // A good run after two failures must end in Done, so a failure leaves no state
                // that blocks the next conversion.
                Ui.Wait(frmMain.ConvertAsync());
                Assert.Equal("Done", frmMain.LblState.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void CancelStopsARunningConversionAndTheNextOneRuns()
        {
            using (var frmMain = StartWithPicture(800, 600))
            {
                frmMain.ChkExtendCrop.Checked = false;
                var conversion = frmMain.ConvertAsync();
                // Cancel is enabled only while a conversion runs, so the click waits for it.
                Ui.Wait(() => frmMain.BtnCancel.Enabled);
                Ui.Pump(500);
                frmMain.BtnCancel.PerformClick();
                Ui.Wait(conversion);

                Assert.Equal("Cancelled", frmMain.LblState.Text);
                // Cancelling must be written at the end of the log and must disable Cancel again.
                Assert.EndsWith("Cancelled.", frmMain.TxtLog.Text);
                Assert.False(frmMain.BtnCancel.Enabled);

                frmMain.ChkExtendCrop.Checked = true;
                Ui.Wait(frmMain.ConvertAsync());
                Assert.Equal("Done", frmMain.LblState.Text);
                frmMain.Close();
            }
        }

        [Fact]
        public void SaveResultWritesThePrgOrTheBinFilesWhereTheUserChose()
        {
            using (var frmMain = StartWithPicture())
            {
                Ui.Wait(frmMain.ConvertAsync());
                // A new Guid in every name keeps runs from meeting each other's files in the
                // shared temp folder.
                var prg = Path.Combine(Path.GetTempPath(), $"dfliconv2gui-{Guid.NewGuid():N}.prg");
                frmMain.SaveResult(prg);
                Assert.Equal(2 + 160 * 200, File.ReadAllBytes(prg).Length);

                frmMain.TxtAdditionalParameters.Text = "-f bin";
                Ui.Wait(frmMain.ConvertAsync());
                var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"dfliconv2gui-{Guid.NewGuid():N}")).FullName;
                frmMain.SaveResult(folder);
                Assert.Equal(new[] { "output_chroma.bin", "output_luma.bin" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(s => s));
                frmMain.Close();
            }
        }

        [Fact]
        public void SettingsSavedToAFileComeBackFromTheFileAndFromTheRecentList()
        {
            // Cleared so that the only recent entry below is the one this test saves.
            Settings.Default.RecentSettings = null;
            Settings.Default.FrmInputImageVisible = true;
            var path = Path.Combine(Path.GetTempPath(), $"dfliconv2gui-{Guid.NewGuid():N}.txt");
            using (var frmMain = Ui.Start())
            {
                var input = Ui.InputImage(frmMain);
                // Changes a different control for each part of the settings. Colour 3 gets index
                // rasterMode + 100, so 102 and 100 tell the two states apart.
                void Change(GraphicModes mode, string palette, int rasterMode, float gamma)
                {
                    frmMain.CbGraphicMode.SelectedItem = mode;
                    frmMain.CbDitheringMethod.SelectedItem = mode == GraphicModes.GeneralFLI ? DitheringMethods.Fs : DitheringMethods.No;
                    frmMain.CbPalette.SelectedItem = palette;
                    ((ComboBox)frmMain.FlpGeneralFliRasterModes.Controls[2]).SelectedIndex = rasterMode;
                    frmMain.ChkColor3.Checked = mode == GraphicModes.GeneralFLI;
                    frmMain.CcbColor3.SelectedIndex = rasterMode + 100;
                    frmMain.ChkXShifts.CheckState = mode == GraphicModes.GeneralFLI ? CheckState.Indeterminate : CheckState.Unchecked;
                    input.Gamma = gamma;
                }

                // This is the state that is saved. The second call changes every part of it, so
                // the load must restore all of them.
                Change(GraphicModes.GeneralFLI, "TED-grey", 2, 2.5f);
                var expected = frmMain.GetCommandLine();
                frmMain.SaveConversionSettings(path);
                Change(GraphicModes.MultiPlus, "TED-default", 0, 1);

                frmMain.LoadConversionSettings(path);
                Assert.Equal(expected, frmMain.GetCommandLine());
                // X shifts in the indeterminate state and the input window's gamma do not show in
                // the command line, so they are checked on their own.
                Assert.Equal(CheckState.Indeterminate, frmMain.ChkXShifts.CheckState);
                Assert.Equal(2.5f, input.Gamma);

                Change(GraphicModes.MultiPlus, "TED-default", 0, 1);
                // The saved file must now be in the recent settings menu under its path, and
                // clicking it must load the same state as loading the file directly.
                frmMain.MnuFileRecentSettings.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == path).PerformClick();
                Assert.Equal(expected, frmMain.GetCommandLine());
                Assert.Equal(2.5f, input.Gamma);
                frmMain.Close();
            }
        }

        [Fact]
        public void ASettingsFileThatCannotBeReadIsReportedAndChangesNothing()
        {
            var path = Path.Combine(Path.GetTempPath(), $"dfliconv2gui-{Guid.NewGuid():N}.txt");
            // The first line is valid and the second is not. The assertions show that a file with
            // a bad line changes nothing, not even its valid lines.
            File.WriteAllText(path, "DitheringMethod=Fs\nGraphicMode=Nonsense\n");
            using (var frmMain = Ui.Start())
            {
                var commandLine = frmMain.GetCommandLine();
                Assert.Equal(1, Ui.DismissMessages(() => frmMain.LoadConversionSettings(path)));
                Assert.Equal(commandLine, frmMain.GetCommandLine());
                // RecentSettings can be null, which is why the null case falls back to an empty
                // list.
                Assert.DoesNotContain(path, Settings.Default.RecentSettings?.Cast<string>() ?? new string[0]);
                frmMain.Close();
            }
        }

        [Fact]
        public void ExitKeepsTheWindowsForTheNextStartAndRemovesTheWorkFolder()
        {
            Settings.Default.FrmInputImageVisible = true;
            Settings.Default.FrmOutputImageVisible = true;
            // There is no using block here, because Exit closes this window itself.
            var frmMain = StartWithPicture(100, 50);
            var input = Ui.InputImage(frmMain);
            input.DesktopLocation = new Point(222, 111);
            // 3x is the zoom factor that must be kept for the next start.
            Ui.Find<Button>(input, "BtnZoom3x").PerformClick();
            // The output window was made visible above, so this click hides it before the exit.
            frmMain.MnuWindowOutputImage.PerformClick();
            // The path is kept before the exit because the work folder is removed on exit.
            var workFolder = Paths.WorkFolder;
            frmMain.MnuFileExit.PerformClick();

            Assert.False(Directory.Exists(workFolder));
            using (var again = Ui.Start())
            {
                var inputAgain = Ui.InputImage(again);
                Assert.Equal(new Point(222, 111), inputAgain.DesktopLocation);
                // 960 by 600 is 320 by 200 at the kept zoom of 3, not the old 100 by 50 picture,
                // so the new window opened no image.
                Assert.Equal(new Size(960, 600), Ui.Find<PictureBox>(inputAgain, "PbImage").Size);
                // The output window was hidden at exit and must stay hidden at the next start.
                Assert.False(again.MnuWindowOutputImage.Checked);
                again.Close();
            }
        }
    }
}
