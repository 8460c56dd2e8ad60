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
        NotAvailable
    }
}
