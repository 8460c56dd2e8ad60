/*
 * Describes one download status report: progress, completion (possibly cancelled) or a failure.
 * Each constructor covers one case and fixes the remaining fields.
 */
using System;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    /// <summary>
    /// Event data that is returned when an asynchronous file download
    /// progresses or completes.
    /// </summary>
    public sealed class PacketDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Used for progress and completion. Error is always false and Exception is null.
        /// </summary>
        public PacketDownloadEventArgs(int applicationId,
                                       int progressPercentage,
                                       bool finished,
                                       bool cancelled)
        {
            ApplicationId = applicationId;
            ProgressPercentage = progressPercentage;
            Finished = finished;
            Cancelled = cancelled;
            Exception = null;
            Error = false;
        }

        /// <summary>
        /// Used only for failures. Error is true and progress, Finished and Cancelled are reset, so
        /// handlers should check Error first.
        /// </summary>
        public PacketDownloadEventArgs(int applicationId, Exception exception)
        {
            ApplicationId = applicationId;
            ProgressPercentage = 0;
            Finished = false;
            Cancelled = false;
            Exception = exception;
            Error = true;
        }

        public int ApplicationId { get; private set; }

        public int ProgressPercentage { get; private set; }

        public bool Finished { get; private set; }

        public bool Cancelled { get; private set; }

        public bool Error { get; private set; }

        public Exception Exception { get; private set; }
    }
}
