/*
 * Parameterless delegate with a covariant result type, declared in this plug-in's namespace.
 */
namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    public delegate TResult Func<out TResult>();
}
