/*
 * Parameterless delegate returning T, for reading a value through a call.
 */
namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    public delegate T PropertyInvoker<T>();
}
