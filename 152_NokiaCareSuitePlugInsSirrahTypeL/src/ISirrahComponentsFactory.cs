/*
 * Factory for the component that reads product information over a given ISI connection.
 */
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Info;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Public Interfaces 

    /// <summary>
    /// Marked as not CLS-compliant, so the compiler does not check these signatures against CLS
    /// rules.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface ISirrahComponentsFactory
    {
        #region Methods

        ISirrahInfoIsi CreateProductInformationComponent(ISirrahIsiConnectivity sirrahConnection);
        #endregion
    } 
    #endregion 
}
