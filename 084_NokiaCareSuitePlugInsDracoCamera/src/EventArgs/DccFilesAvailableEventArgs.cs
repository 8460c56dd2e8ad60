/*
 * Event payload that carries a DCC file availability flag and the related camera configurations,
 * both set in the constructor.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs
{
    public sealed class DccFilesAvailableEventArgs : System.EventArgs
    {    
        public DccFilesAvailableEventArgs(bool available, ICollection<CameraConfigurationInfo> cameraConfigurationInfo)
        {
            this.Available = available;
            // Keeps the caller's collection reference directly, with no copy and no null check.
            this.CameraConfigurationInfo = cameraConfigurationInfo;
        }

        public bool Available { get; private set; }

        public ICollection<CameraConfigurationInfo> CameraConfigurationInfo { get; private set; }
    }
}
