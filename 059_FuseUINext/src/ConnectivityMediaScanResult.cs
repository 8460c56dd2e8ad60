/*
 * Outcome of a device scan as the scan window reads it: the medias found, or the error or
 * cancellation that ended the scan instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Nokia.Fuse;

namespace FuseUINext
{
    /// <summary>
    /// Result of a connectivity media scan.
    /// </summary>
    public class ConnectivityMediaScanResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectivityMediaScanResult"/> class from
        /// the finished scan task.
        /// </summary>
        /// <param name="scanTask">The finished scan of the media scanner.</param>
        public ConnectivityMediaScanResult(Task<ReadOnlyCollection<ConnectivityMediaConfiguration>> scanTask)
        {
            this.IsCanceled = scanTask.IsCanceled;
            this.Error = scanTask.Exception;
            this.FoundMedias = scanTask.Status == TaskStatus.RanToCompletion
                                   ? scanTask.Result
                                   : new List<ConnectivityMediaConfiguration>().AsReadOnly();
        }

        /// <summary>
        /// Gets the error that ended the scan, null when it succeeded.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the scan was cancelled.
        /// </summary>
        public bool IsCanceled { get; private set; }

        /// <summary>
        /// Gets the configurations of the medias found.
        /// </summary>
        public ReadOnlyCollection<ConnectivityMediaConfiguration> FoundMedias { get; private set; }
    }
}
