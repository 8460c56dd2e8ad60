using System;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// FirmwareDownloadStartedEventArgs.
    /// </summary>
    internal class FirmwareDownloadStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareDownloadStartedEventArgs"/> class.
        /// </summary>
        /// <param name="parameters">The FirmwareDownloadParameters.</param>
        public FirmwareDownloadStartedEventArgs(FirmwareDownloadParameters parameters)
        {
            this.FirmwareDownloadParameters = parameters;
            UserState = parameters.UserState;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public FirmwareDownloadParameters FirmwareDownloadParameters { get; private set; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        public object UserState { get; private set; }
    }
}
