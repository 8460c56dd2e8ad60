/*
 * Carries the result of a DCC file check: whether the files were found, and the camera
 * configuration entries read from them. The constructor keeps the caller's collection reference as
 * given.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs
{
    public sealed class DccFilesAvailableEventArgs : System.EventArgs
    {
        public DccFilesAvailableEventArgs(bool available, ICollection<CameraConfigurationInfo> cameraConfigurationInfo)
        {
            Available = available;
            CameraConfigurationInfo = cameraConfigurationInfo;
        }

        public bool Available { get; private set; }

        /// <summary>
        /// The presenter treats a count of 0 with Available true as a failed read, and shows at
        /// most two entries.
        /// </summary>
        public ICollection<CameraConfigurationInfo> CameraConfigurationInfo { get; private set; }
    }
}
