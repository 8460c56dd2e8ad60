namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;

    /// <summary>
    /// Contains the progress of a data package download.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">The progress in percent.</param>
        /// <param name="progressMessage">The progress message.</param>
        public ProgressChangedEventArgs(int progressPercentage, string progressMessage)
        {
            this.ProgressPercentage = progressPercentage;
            this.ProgressMessage = progressMessage;
        }

        /// <summary>
        /// Gets the progress in percent.
        /// </summary>
        public int ProgressPercentage { get; private set; }

        /// <summary>
        /// Gets the progress message.
        /// </summary>
        public string ProgressMessage { get; private set; }
    }
}
