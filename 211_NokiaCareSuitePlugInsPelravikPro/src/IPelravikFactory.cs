namespace Nokia.CareSuite.PlugIns.PelravikProductInfo
{
    using Nokia.Pelravik.Connectivity;

    /// <summary>
    /// Creates pelravik commands
    /// </summary>
    internal interface IPelravikFactory
    {
        /// <summary>
        /// Creates Pelravik NCSD information object.
        /// </summary>
        /// <param name="pelravikConnection">The pelravik connection.</param>
        /// <returns>Pelravik NCSD information object</returns>
        Nokia.Pelravik.Ncsd.IPelravikNcsd CreateMurzumNcsdInformation(IPelravikConnection pelravikConnection);

        /// <summary>
        /// Creates pelravik Label information object.
        /// </summary>
        /// <param name="pelravikConnection">The pelravik connection.</param>
        /// <returns>Pelravik Label information object</returns>
        Nokia.Pelravik.Label.Label.IPelravikLabel CreateMurzumLabelInformation(IPelravikConnection pelravikConnection);

        /// <summary>
        /// Creates pelravik test information object.
        /// </summary>
        /// <param name="chiConnection">The chi connection object.</param>
        /// <returns>Pelravik test information object</returns>
        Nokia.Chi.Product.Information.IChiInformation CreateMurzumChiTestInformation(Nokia.Chi.Connectivity.IChiConnection chiConnection);
    }
}
