namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// PN_ENERGY message IDs.
    /// </summary>
    internal enum PnEnergyMessageId
    {
        /// <summary>
        /// PA_MONITORING_INFO_REQ.
        /// </summary>
        MonitoringInfoReq = 0x0a,

        /// <summary>
        /// PA_MONITORING_INFO_RESP.
        /// </summary>
        MonitoringInfoResp = 0x0b,
    }
}
