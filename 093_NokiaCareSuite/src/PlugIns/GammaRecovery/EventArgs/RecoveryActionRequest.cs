namespace Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs
{
    /// <summary>
    /// User action request
    /// </summary>
    public enum RecoveryActionRequest
    {
        /// <summary>
        /// User action request plug-in to reconnect the device
        /// </summary>
        ReconnectTheDevice,
    }
}
