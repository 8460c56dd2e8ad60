namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;

    /// <summary>
    /// Provides data for task file download events.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public class TaskFileDownloadEventArgs<T> : EventArgs where T : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFileDownloadEventArgs{T}"/> class.
        /// </summary>
        /// <param name="task">An object that represents a download task.</param>
        /// <param name="args">An object that represents a download progress or completion event.</param>
        /// <exception cref="ArgumentNullException"><paramref name="task"/> or <paramref name="args"/> is null.</exception>
        public TaskFileDownloadEventArgs(DownloadTask task, T args)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            this.Task = task;
            this.FileDownloadArgs = args;
        }
        
        /// <summary>
        /// Gets download task that corresponds to this event.
        /// </summary>
        public DownloadTask Task
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the concrete argument type returned in download progress or completion event.
        /// </summary>
        /// <value>
        /// Arguments regarding a download progress or completion event.
        /// </value>
        public T FileDownloadArgs
        {
            get;
            private set;
        }
    }
}
