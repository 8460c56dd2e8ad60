namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs
{
    /// <summary>
    /// Provides data for a change of the current or the new software version.
    /// </summary>
    internal sealed class SoftwareVersionChangedEventArgs : System.EventArgs
    {
        public SoftwareVersionChangedEventArgs(string softwareVersion)
        {
            SoftwareVersion = softwareVersion;
        }

        public string SoftwareVersion { get; private set; }
    }
}
