using System;

namespace Nokia.CareSuite.Framework.Zip
{
    /// <summary>
    /// Event args for the file progress change event.
    /// </summary>
    public class FileProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Builds a FileProgressChangedEventArgs object.
        /// </summary>
        /// <param name="fileName">File name of the file whose progress has been updated.</param>
        /// <param name="progressPercentage">Percentage of progress.</param>
        /// <param name="timeElapsed">Time that has elapsed since the beginning of the process started.</param>
        /// <param name="timeLeft">Estimated time left for the process to complete.</param>
        /// <param name="userState">Custom state object passed to the progress change event.</param>
        public FileProgressChangedEventArgs(string fileName, int progressPercentage, TimeSpan timeElapsed, TimeSpan timeLeft, object userState)
            : base(progressPercentage, timeElapsed, timeLeft, userState)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Builds a FileProgressChangedEventArgs object.
        /// </summary>
        /// <param name="fileName">File name of the file whose progress has been updated.</param>
        /// <param name="progressPercentage">Percentage of progress.</param>
        /// <param name="timeElapsed">Time that has elapsed since the beginning of the process started.</param>
        /// <param name="timeLeft">Estimated time left for the process to complete.</param>
        public FileProgressChangedEventArgs(string fileName, int progressPercentage, TimeSpan timeElapsed, TimeSpan timeLeft) : this(fileName, progressPercentage, timeElapsed, timeLeft, null) { }

        /// <summary>
        /// Builds a FileProgressChangedEventArgs object.
        /// </summary>
        /// <param name="fileName">File name of the file whose progress has been updated.</param>
        /// <param name="progressPercentage">Percentage of progress.</param>
        /// <param name="userState">Custom state object passed to the progress change event.</param>
        public FileProgressChangedEventArgs(string fileName, int progressPercentage, object userState) : this(fileName, progressPercentage, TimeSpan.Zero, TimeSpan.Zero, userState) { }

        /// <summary>
        /// Builds a FileProgressChangedEventArgs object.
        /// </summary>
        /// <param name="fileName">File name of the file whose progress has been updated.</param>
        /// <param name="progressPercentage">Percentage of progress.</param>
        public FileProgressChangedEventArgs(string fileName, int progressPercentage) : this(fileName, progressPercentage, null) { }

        /// <summary>
        /// Gets the file name of the file whose progress has been updated.
        /// </summary>
        public string FileName { get; private set; }        
    }
}
