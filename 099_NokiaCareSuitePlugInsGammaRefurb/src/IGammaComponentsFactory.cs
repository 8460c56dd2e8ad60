namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Gamma.Flash;
    using Nokia.Gamma.ProductInformation;

    /// <summary>
    /// Creates the Gamma library components that the refurbish uses.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IGammaComponentsFactory
    {
        /// <summary>
        /// Creates the product information reader over the phone's ISI connectivity.
        /// </summary>
        IProductInformation CreateGammaInfo(IGammaIsiConnectivity gammaIsiConnectivity);

        /// <summary>
        /// Creates the flash programmer (fastboot).
        /// </summary>
        Flash CreateGammaFlash();
    }
}
