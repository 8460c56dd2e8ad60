namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Monitoring info response subblock ID.
    /// </summary>
    internal enum MonitoringInfoRespSubBlockID
    {
        /// <summary>
        /// PA_MONITORING_BATT_PERC_DATA.
        /// </summary>
        MonitoringBattPercData = 0x33,
    }
}
