namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs
{
    /// <summary>
    /// Possible user actions required to complete the Product code change operation after download package phase 
    /// </summary>
    public enum ProductCodeChangeActionRequest
    {
        /// <summary>
        /// User must reconnect the device
        /// </summary>
        ReconnectTheDevice,
    }
}
