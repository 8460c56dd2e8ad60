using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// Availability check completed event arguments.
    /// </summary>
    internal class AvailabilityCheckCompletedEventArgs : EventArgs
    {
        public AvailabilityCheckCompletedEventArgs(FirmwareInfo info, Exception exception)
        {
            FirmwareInfo = info;
            Error = exception;
        }

        /// <summary>
        /// Gets the firmware info.
        /// </summary>
        public FirmwareInfo FirmwareInfo
        {
            get; private set;
        }
        /// <summary>
        /// Gets the error of the availability check, if any.
        /// </summary>
        public Exception Error
        {
            get; private set;
        }
    }
}
