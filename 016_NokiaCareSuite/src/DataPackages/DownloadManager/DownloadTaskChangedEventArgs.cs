namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;

    /// <summary>
    /// Provides data for download task events.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public class DownloadTaskChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadTaskChangedEventArgs"/> class.
        /// </summary>
        /// <param name="task">An object that describes a download task.</param>
        /// <exception cref="ArgumentNullException"><paramref name="task"/> is null.</exception>
        public DownloadTaskChangedEventArgs(DownloadTask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            this.Task = task;
        }

        /// <summary>
        /// Gets the task that corresponds to the event.
        /// </summary>
        /// <value>Value of type <see cref="DownloadTask"/>..</value>
        public DownloadTask Task { get; private set; }
    }
}
