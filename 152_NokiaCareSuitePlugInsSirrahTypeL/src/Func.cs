/*
 * Parameterless Func; inside this namespace it takes precedence over System.Func wherever code
 * names Func.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Public Delegates 
    public delegate TResult Func<out TResult>(); 
    #endregion 
}
