namespace Nokia.CareSuite.DataPackages
{
    /// <summary>
    /// The availability of the current DataPackage online.
    /// </summary>
    public enum DataPackageOnlineAvailability
    {
        /// <summary>
        /// CareSuite level 3 is available.
        /// </summary>
        Available,

        /// <summary>
        /// CareSuite level 3 is unavailable or the DataPackage does not have a CareSuite UID.
        /// </summary>
        NotAvailable,

        /// <summary>
        /// The DataPackage is available online, and its mandatory files were fetched without its VPL.
        /// </summary>
        AvailableNoXml,

        /// <summary>
        /// The DataPackage was not found online.
        /// </summary>
        NotFound
    }
}
