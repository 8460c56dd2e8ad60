namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Monitoring info bitmask enumeration.
    /// </summary>
    internal enum MonitoringInfoBitmask
    {
        /// <summary>
        /// Remaining battery power percentage.
        /// </summary>
        BatteryPercentage = 1 << 5,
    }
}
