/*
 * Parameterless delegate returning T, as passed to ShowLoadFactoriesSpinner.
 */
namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    public delegate T Operation<T>();
}
