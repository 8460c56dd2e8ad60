/*
 * Carries one progress report, a status text and a percentage, from the download flow to
 * subscribers of its Progress event. Both values are set once in the constructor and are read-only
 * to callers.
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;
    
    /// <summary>
    /// The Emergency download progress event arguments.
    /// </summary>
    public class EmergencyDownloadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownloadProgressEventArgs"/> class.
        /// </summary>
        /// <param name="status">
        /// The progress status text.
        /// </param>
        /// <param name="percentage">
        /// The progress percentage.
        /// </param>
        public EmergencyDownloadProgressEventArgs(string status, int percentage)
        {
            this.StatusText = status;
            // The percentage is stored as given, and nothing here clamps it to 0–100.
            this.ProgressPercentage = percentage;
        }

        /// <summary>
        /// Gets the progress status text.
        /// </summary>
        public string StatusText { get; private set; }

        /// <summary>
        /// Gets the progress percentage.
        /// </summary>
        public int ProgressPercentage { get; private set; }
    }
}
