/*
 * Declares a parameterless delegate returning a covariant TResult, scoped to this plug-in's
 * namespace.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    public delegate TResult Func<out TResult>();
}
