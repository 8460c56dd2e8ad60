namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class is used to pass flashing progress information through event
    /// </summary>
    public class FlashProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the FlashProgressEventArgs class.
        /// </summary>
        /// <param name="status">Status text</param>
        /// <param name="percentage">Progrss percentage as integer value.</param>
        public FlashProgressEventArgs(string status, byte percentage)
        {
            this.StatusText = status;
            this.ProgressPercentage = percentage;
        }

        /// <summary>
        /// Gets flashing procedure status string to be printed
        /// </summary>
        public string StatusText { get; private set; }

        /// <summary>
        /// Gets flashing procedure progress in a percentage.
        /// </summary>
        public byte ProgressPercentage { get; private set; }
    }
}
