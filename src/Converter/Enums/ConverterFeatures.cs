/*
 * Feature values that Converter.IsFeatureSupported looks up per graphic mode and color mode.
 */
namespace DfliConv2Gui.Converter.Enums {
    // ReSharper disable once InconsistentNaming
    internal enum ConverterFeatures {
        Color0,
        Color0s,
        Color1s,
        Color2s,
        Color3,
        Color3s,
        XShifts
    }
}
