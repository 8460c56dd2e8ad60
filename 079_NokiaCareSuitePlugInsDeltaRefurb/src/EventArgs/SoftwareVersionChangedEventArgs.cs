namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.EventArgs
{
    /// <summary>
    /// The event data of a software version changed event.
    /// </summary>
    internal sealed class SoftwareVersionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareVersionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="softwareVersion">The software version.</param>
        public SoftwareVersionChangedEventArgs(string softwareVersion)
        {
            SoftwareVersion = softwareVersion;
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        public string SoftwareVersion { get; private set;}
    }
}
