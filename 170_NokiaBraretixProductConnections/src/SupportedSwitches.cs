namespace Nokia.Braretix.Product.Connections
{
    /// <summary>
    /// Describes Supported Switches Device's Identifications
    /// </summary>
    public struct SupportedSwitches
    {
        /// <summary>
        /// Device ID of sending switch event
        /// </summary>
        public int SwitchId;
    }
}
