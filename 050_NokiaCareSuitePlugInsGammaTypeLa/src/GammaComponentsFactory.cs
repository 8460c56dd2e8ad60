namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Gamma.ProductInformation;

    /// <summary>
    /// This class implements the IGammaComponentsFactory interface.
    /// </summary>
    internal class GammaComponentsFactory : IGammaComponentsFactory
    {
        /// <inheritdoc />
        public ProductInformation CreateProductInformationComponent(IGammaIsiConnectivity gammaConnection)
        {
            return new ProductInformation(gammaConnection);
        }
    }
}
