using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs
{
    /// <summary>
    /// Event args for SoftwareVersionChanged event.
    /// </summary>
    internal sealed class SoftwareVersionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes <see cref="SoftwareVersionChangedEventArgs"/>.
        /// </summary>
        /// <param name="softwareVersion">Software version.</param>
        public SoftwareVersionChangedEventArgs(string softwareVersion)
        {
            SoftwareVersion = softwareVersion;
        }

        /// <summary>
        /// Software version.
        /// </summary>
        public string SoftwareVersion { get; private set; }
    }
}
