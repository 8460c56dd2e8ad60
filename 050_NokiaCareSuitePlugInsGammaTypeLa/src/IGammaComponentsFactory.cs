using Nokia.Gamma.ProductInformation;
using Nokia.Gamma.Connectivity.Isi;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Factory of gamma components.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IGammaComponentsFactory
    {
        /// <summary>
        /// Creates ProductInformation component.
        /// </summary>
        /// <param name="gammaConnection">This connection should be in 
        /// open state at the moment when the method is invoked.</param>
        ProductInformation CreateProductInformationComponent(
            IGammaIsiConnectivity gammaConnection);
    }
}
