namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;

    /// <summary>
    /// Abstract class for all download task classes.
    /// </summary>
    /// <remarks>
    /// See concrete inheritors for specific members documentation.
    /// </remarks>
    public abstract class DownloadTask
    {
        /// <summary>
        /// Gets the task identifier for this instance. This value is the same as the one, associated with <see cref="DownloadTaskChangedEventArgs"/> argument.
        /// </summary>
        /// <value>
        /// The task identifier.
        /// </value>
        public object Id { get; protected set; }

        /// <summary>
        /// Gets the type of this instance.
        /// </summary>
        /// <value>
        /// <see cref="DownloadTaskType"/> enumeration value describing the concrete download task type.
        /// </value>
        public DownloadTaskType Type { get; protected set; }

        /// <summary>
        /// Gets the location where downloaded content will be stored.
        /// </summary>
        /// <value>
        /// The download directory.
        /// </value>
        public string DownloadDirectory { get; protected set; }

        /// <summary>
        /// Gets a value describing the current position of the task in a download queue.
        /// </summary>
        /// <value>
        /// <see cref="DownloadTaskState"/> enumeration value that describes current position of the task.
        /// </value>
        public DownloadTaskState State { get; protected set; }

        /// <summary>
        /// Gets the number of downloaded bytes.
        /// </summary>
        /// <value>
        /// The number of downloaded bytes.
        /// </value>
        public long BytesReceived { get; protected set; }

        /// <summary>
        /// Gets the number of bytes to be downloaded.
        /// </summary>
        /// <value>
        /// The number of bytes to be downloaded.
        /// </value>
        public long TotalBytesToReceive { get; protected set; }

        /// <summary>
        /// Gets the percentage of downloaded bytes, rounded down to the next integer.
        /// </summary>
        /// <value>
        /// The percentage of downloaded bytes.
        /// </value>
        public int ProgressPercentage { get; protected set; }


        /// <summary>
        /// Gets the progress state message, indicating the start, end or result (e.g. 'Download completed successfully') of the download or an empty string (<see cref="string.Empty"/>).
        /// </summary>
        /// <value>
        /// The progress state message.
        /// </value>
        public string Message { get; protected set; }

        /// <summary>
        /// Gets the error which was thrown while the task was being executed.
        /// </summary>
        /// <value>
        /// The error which was thrown during task execution.
        /// </value>
        public Exception Error { get; protected set; }

        /// <summary>
        /// Gets the object given to the constructor of the concrete download task.
        /// </summary>
        /// <value>
        /// the user state.
        /// </value>
        public object UserState { get; protected set; }
    }
}
