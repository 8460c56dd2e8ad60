namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Monitoring info response status.
    /// </summary>
    internal enum MonitoringInfoResponseStatus
    {
        /// <summary>
        /// Information not known (yet).
        /// </summary>
        InfoNotKnownYet = 0x00,

        /// <summary>
        /// Information ok.
        /// </summary>
        InfoOk = 0x01,

        /// <summary>
        /// Failed to get the information.
        /// </summary>
        InfoFail = 0x02,
    }
}
