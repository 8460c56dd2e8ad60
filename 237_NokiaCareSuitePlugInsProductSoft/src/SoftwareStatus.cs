namespace Nokia.CareSuite.PlugIns.ProductSoftwareStatus
{
    /// <summary>
    /// Specifies the state of a software.
    /// </summary>
    public enum SoftwareStatus
    {
        /// <summary>
        /// No information about the software status is available.
        /// </summary>
        NotAvailable,

        /// <summary>
        /// The software is up to date.
        /// </summary>
        UpToDate,

        /// <summary>
        /// The software is out of date.
        /// </summary>
        OutOfDate,

        /// <summary>
        /// The software is out of date but an update is not possible.
        /// </summary>
        NotUpgradeable
    }
}
