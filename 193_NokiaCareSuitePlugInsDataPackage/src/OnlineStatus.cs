namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Expresses the status of the online access from the DataPackageAccess point of view.
    /// </summary>
    /// <remarks>
    /// This is the summary of the website summary and updater status.
    /// </remarks>
    public enum OnlineStatus
    {
        /// <summary>
        /// The online services are available - the WebSite and Updater are responding.
        /// </summary>
        Available,

        /// <summary>
        /// The online services are not available - any of Website or Updater is not responding.
        /// </summary>
        NotAvailable,

        /// <summary>
        /// There is an error and status cannot be determined.
        /// </summary>
        Unknown,

        /// <summary>
        /// The DataPackage is stored locally (downloaded).
        /// </summary>
        Local,

        /// <summary>
        /// The DataPackage is listed online, but its VPL (XML) is not downloaded.
        /// </summary>
        OnlineNoXml,
    }
}
