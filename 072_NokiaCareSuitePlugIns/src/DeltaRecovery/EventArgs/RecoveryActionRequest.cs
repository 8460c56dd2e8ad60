namespace Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs
{
    /// <summary>
    /// Recovery action possible request
    /// </summary>
    public enum RecoveryActionRequest
    {
        /// <summary>
        /// Action reconnect the device.
        /// </summary>
        ReconnectTheDevice
    }
}
