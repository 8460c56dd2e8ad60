namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs
{
    /// <summary>
    /// Provides data for a change of whether the software reset can start.
    /// </summary>
    internal sealed class SoftwareResetAvailableChangedEventArgs : System.EventArgs
    {
        public SoftwareResetAvailableChangedEventArgs(bool softwareResetAvailable)
        {
            SoftwareResetAvailable = softwareResetAvailable;
        }

        public bool SoftwareResetAvailable { get; private set; }
    }
}
