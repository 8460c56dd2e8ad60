namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Recovery action possible request
    /// </summary>
    internal enum IntegrityCheckActionRequest
    {
        /// <summary>
        /// Action reconnect the device.
        /// </summary>
        ReconnectTheDevice
    }
}
