namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// User action request
    /// </summary>
    internal enum IntegrityCheckActionRequest
    {
        /// <summary>
        /// User action request plug-in to reconnect the device
        /// </summary>
        ReconnectTheDevice,
    }
}
