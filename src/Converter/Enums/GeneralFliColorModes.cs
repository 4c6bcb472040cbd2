/*
 * Color mode that selects the GeneralFLI feature set in IsFeatureSupported.
 */
namespace DfliConv2Gui.Converter.Enums {
    internal enum GeneralFliColorModes {
        Hires,
        Multi
    }
}
