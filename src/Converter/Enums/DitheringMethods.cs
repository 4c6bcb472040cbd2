/*
 * Seven dithering choices, declared as plain enum values in this order.
 */
namespace DfliConv2Gui.Converter.Enums {
    // ReSharper disable once InconsistentNaming
    internal enum DitheringMethods {
        No,
        Point5,
        Bayer2x2,
        Bayer4x4,
        Ord2x4,
        Ord3x3,
        Fs
    }
}
