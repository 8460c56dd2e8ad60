namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs
{
    /// <summary>
    /// An indicator which marks the current action request active in the product code
    /// change dialog.
    /// </summary>
    public enum ProductCodeChangeActionRequest
    {
        /// <summary>
        /// Reconnect the device.
        /// </summary>
        ReconnectTheDevice
    }
}
