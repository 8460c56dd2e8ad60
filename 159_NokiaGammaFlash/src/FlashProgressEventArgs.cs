using System;

namespace Nokia.Gamma.Flash
{
    /// <summary>
    /// This class defines an argument which is thrown from Flash class progress event.
    /// </summary>
    public class FlashProgressEventArgs : EventArgs
    {
        /// <summary>
        /// FlashProgressEventArgs's constructor.
        /// </summary>
        /// <param name="status">The status text.</param>
        /// <param name="percentage">The percentage indicator.</param>
        public FlashProgressEventArgs(string status, byte percentage)
        {
            // Percentage is a byte, so callers receive whole numbers 0 to 255; Flash only supplies
            // 0 to 100.
            this.StatusText = status;
            this.ProgressPercentage = percentage;
        }

        /// <summary>
        /// Status text.
        /// </summary>
        public string StatusText { get; private set; }

        /// <summary>
        /// Progress percentage.
        /// </summary>
        public byte ProgressPercentage { get; private set; }
    }
}
