/*
 * Graphic modes; every mode except GeneralFLI has a fixed feature set in Converter's table.
 */
namespace DfliConv2Gui.Converter.Enums {
    // ReSharper disable once InconsistentNaming
    internal enum GraphicModes {
        Hires,
        HiresPlus,
        HiresDFLI,
        Multi,
        MultiPlus,
        MultiDFLI,

        GeneralFLI
    }
}
