namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Gamma.Flash;
    using Nokia.Gamma.ProductInformation;

    /// <summary>
    /// Default factory: a new Gamma library object on each call; the caller initializes it.
    /// </summary>
    internal sealed class GammaComponentsFactory : IGammaComponentsFactory
    {
        public IProductInformation CreateGammaInfo(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            return new ProductInformation(gammaIsiConnectivity);
        }

        public Flash CreateGammaFlash()
        {
            return new Flash();
        }
    }
}
