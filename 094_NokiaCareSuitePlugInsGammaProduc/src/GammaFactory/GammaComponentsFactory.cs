namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.GammaFactory
{
    using Nokia.Fuse;
    using Nokia.Gamma.Connectivity.Isi;
    using Nokia.Gamma.Flash;
    using Nokia.Gamma.Mode;
    using Nokia.Gamma.ProductInformation;

    /// <summary>
    /// Factory class for Gamma pieces.
    /// </summary>
    internal class GammaComponentsFactory : IGammaComponentsFactory
    {
        /// <summary>
        /// Creates the Gamma ISI connectivity instance.
        /// </summary>
        /// <param name="connection">Fuse connection instance.</param>
        /// <returns>Gamma ISI connectivity instance.</returns>
        public IGammaIsiConnectivity CreateGammaIsiConnectivity(Connection connection)
        {
            return new GammaIsiConnectivity(connection);
        }

        /// <summary>
        /// Creates Gamma flash instance.
        /// </summary>
        /// <returns>A Gamma flash instance.</returns>
        public Flash CreateGammaFlash()
        {
            return new Flash();
        }

        /// <summary>
        /// Creates a Gamma product information instance.
        /// </summary>
        /// <param name="gammaIsiConnectivity">Gamma ISI connectivity instance.</param>
        /// <returns>Gamma product information instance.</returns>
        public ProductInformation CreateGammaInfo(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            return new ProductInformation(gammaIsiConnectivity);
        }

        /// <summary>
        /// Creates a Gamma mode instance.
        /// </summary>
        /// <param name="gammaIsiConnectivity">Gamma ISI connectivity instance.</param>
        /// <returns>Gamma mode instance.</returns>
        public Mode CreateGammaMode(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            return new Mode(gammaIsiConnectivity);
        }
    }
}
