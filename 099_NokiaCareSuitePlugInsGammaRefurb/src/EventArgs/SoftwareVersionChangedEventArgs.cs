using System;

namespace Nokia.CareSuite.PlugIns.GammaRefurbish.EventArgs
{
    /// <summary>
    /// Class to handle software version change events arguments
    /// </summary>
    sealed class SoftwareVersionChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="softwareVersion">
        /// Current software version
        /// </param>
        public SoftwareVersionChangedEventArgs(string softwareVersion)
        {
            this.SoftwareVersion = softwareVersion;
        }

        /// <summary>
        /// Software version
        /// </summary>
        public string SoftwareVersion { get; private set; }

    }
}
