/*
 * Kind of output a converter run left behind: none, one prg file, or bin files.
 */
namespace DfliConv2Gui.Converter.Enums {
    internal enum ConversionResultFileTypes {
        None,
        Prg,
        Bin
    }
}
