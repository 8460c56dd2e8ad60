/*
 * Declares two parameterless generic delegates that each return one value.
 */
namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    /// Because it is declared inside this namespace, unqualified references to Func here resolve to
    /// this delegate before System.Func.
    /// </summary>
    public delegate TResult Func<out TResult>();

    public delegate T PropertyInvoker<T>();
}
