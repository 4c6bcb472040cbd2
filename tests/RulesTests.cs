/*
 * Checks, with xUnit facts, the rules the GUI's conversion rests on: settings files falling back
 * to defaults, palette lookups and brightness, feature checks per graphic mode, the converter's
 * single-run guard and result listing, and the extend-crop save of the input window. Palette and
 * converter tests call Paths.Init before Palettes.Initialize. The window test drives FrmMain
 * through the Ui helpers, which pump messages so that its awaits resume on the test thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DfliConv2Gui.Converter.Enums;
using DfliConv2Gui.Properties;
using Xunit;

namespace DfliConv2Gui.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the main window's work rests on.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void ASettingsFileKeepsTheDefaultsForWhatItLacksOrCannotSay()
        {
            var path = Path.GetTempFileName();
            // Hires and 2.5 are expected to be read, while the short raster string, the parameters
            // value and the empty values are expected to leave the default or null.
            File.WriteAllText(path, "GraphicMode=Hires\nGeneralFliRasterModes=cl\nAdditionalParameters=-r a=1\nBorderColor=\nOptimizedXShifts=\nGamma=2.5\n");
            var cs = ConversionSettings.LoadFromFile(path);
            Assert.Equal(GraphicModes.Hires, cs.GraphicMode);
            Assert.Equal(new ConversionSettings().GeneralFliRasterModes, cs.GeneralFliRasterModes);
            Assert.Null(cs.AdditionalParameters);
            Assert.Null(cs.BorderColor);
            Assert.Null(cs.OptimizedXShifts);
            Assert.Equal(2.5f, cs.Gamma);
            // DitheringMethod is absent from the file, so its default stays.
            Assert.Equal(DitheringMethods.Point5, cs.DitheringMethod);

            File.WriteAllText(path, "GeneralFliRasterModes=cl-xclll\n");
            // Eight characters give eight modes, read back through the first character of each
            // RasterModeChars entry; the unknown x comes back as the dash.
            Assert.Equal(new[] { 'c', 'l', '-', '-', 'c', 'l', 'l', 'l' },
                ConversionSettings.LoadFromFile(path).GeneralFliRasterModes.Select(m => ConversionSettings.RasterModeChars[(int)m][0]));
        }

        [Fact]
        public void PaletteColoursAreReadFromTheGridAndTheNearestKeepsTheLowerIndex()
        {
            Paths.Init();
            Palettes.Initialize();
            var palette = new Palette(Palettes.GetFilename("TED-default"), "TED-default");
            Assert.Equal("32 Red #3", Palette.GetFullColorName(0x32));
            Assert.Equal(0x32, palette.GetNearestIndex(palette[0x32]));
            // A colour one step off in red still maps to the same index.
            Assert.Equal(0x32, palette.GetNearestIndex(Color.FromArgb(palette[0x32].R + 1, palette[0x32].G, palette[0x32].B)));
            // Black stands at hue 0 of every luminance; the first one is taken.
            Assert.Equal(0, palette.GetNearestIndex(palette[0x70]));
            Assert.Null(Palettes.GetFilename("no such palette"));
            // Each channel is multiplied by 1.5 and capped: 200 becomes 255, 100 becomes 150, 0
            // stays 0, and alpha 7 is kept.
            Assert.Equal(Color.FromArgb(7, 255, 150, 0), Palettes.ChangeBrightness(Color.FromArgb(7, 200, 100, 0), 1.5f));
        }

        [Fact]
        public void GeneralFliFeaturesNeedAColourMode()
        {
            var converter = new Converter.Converter();
            // GeneralFLI needs raster modes to answer, while Hires answers with none.
            Assert.Throws<ArgumentNullException>(() => converter.IsFeatureSupported(GraphicModes.GeneralFLI, null, ConverterFeatures.XShifts));
            Assert.True(converter.IsFeatureSupported(GraphicModes.Hires, null, ConverterFeatures.Color1s));
        }

        [Fact]
        public void TheConverterRefusesASecondRunWhileBusyAndListsTheBinFiles()
        {
            Paths.Init();
            Palettes.Initialize();
            Directory.CreateDirectory(Paths.WorkFolder);
            var converter = new Converter.Converter();
            // With more output than a pipe holds.
            var run = converter.ConvertAsync($"-i \"{Ui.Picture(320, 200)}\" -o \"{Paths.OutputImageBase}\" -m multi -pal \"{Palettes.GetFilename("TED-default")}\" -f bin" + string.Concat(Enumerable.Repeat(" -nx", 3000)));
            // While the first run is busy, a second call gets null instead of a task.
            Assert.Null(converter.ConvertAsync("-x"));
            Assert.True(run.Wait(TimeSpan.FromSeconds(30)));

            Assert.Equal(ConverterStates.Done, converter.State);
            Assert.Equal(ConversionResultFileTypes.Bin, converter.ResultFileType);
            Assert.Equal(new[] { "output_chroma.bin", "output_luma.bin" }, converter.ResultFiles.Select(Path.GetFileName).OrderBy(s => s));
            Directory.Delete(Paths.WorkFolder, true);
        }

        [Fact]
        public void ExtendCropPutsThePictureTopLeftOnBlack320x200()
        {
            // The input window must be visible for InputImage to find exactly one.
            Settings.Default.FrmInputImageVisible = true;
            using (var frmMain = Ui.Start())
            {
                var input = Ui.InputImage(frmMain);
                var saved = Path.Combine(Paths.WorkFolder, "saved.bmp");
                Ui.Wait(frmMain.OpenImageAsync(Ui.Picture(100, 250, Color.White)));
                // With extend-crop, the 100 by 250 picture is padded to 320 wide and cut to 200
                // high.
                var size = input.SaveAdjustedImageAsync(saved, true);
                Ui.Wait(size);
                Assert.Equal(new Size(320, 200), size.Result);
                using (var bitmap = new Bitmap(saved))
                {
                    // Pixel 99,199 is the picture's last kept corner; column 100 is the first
                    // column of black padding.
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(99, 199).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(100, 0).ToArgb());
                }
                frmMain.Close();
            }
        }
    }
}
