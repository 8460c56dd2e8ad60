/*
 * Parameterless delegate that returns T, the same shape as Operation and Func in this namespace.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Public Delegates 

    public delegate T PropertyInvoker<T>();
    #endregion 
}
