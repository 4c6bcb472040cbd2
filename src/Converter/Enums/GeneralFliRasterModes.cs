/*
 * Three raster choices, declared as plain enum values in this order.
 */
namespace DfliConv2Gui.Converter.Enums {
    internal enum GeneralFliRasterModes {
        ChromaDma,
        LumaDma,
        NoDma
    }
}
