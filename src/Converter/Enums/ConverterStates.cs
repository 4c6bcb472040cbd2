/*
 * Converter run states: Busy blocks new runs, and the others record how the last run ended.
 */
namespace DfliConv2Gui.Converter.Enums {
    internal enum ConverterStates {
        Busy,
        Failed,
        Cancelled,
        Done
    }
}
