/*
 * Carries a status text and a progress value from a flash operation to progress event subscribers,
 * and both are fixed at construction.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Provides data for flash progress event.
    /// </summary>
    public class FlashProgressEventArgs : EventArgs
    {
        private string statusText;
        private byte percentage;

        /// <summary>
        /// Initializes a new instance of the FlashProgressEventArgs class.
        /// </summary>
        /// <param name="status">The flash operation status.</param>
        /// <param name="percentage">The flash operation's progress percentage.</param>
        public FlashProgressEventArgs(string status, byte percentage)
        {
            // The status is stored as given, including null.
            this.StatusText = status;
            // The percentage is a byte and is stored without clamping, so any value from 0 to 255
            // passes through, and nothing here limits it to 100.
            this.ProgressPercentage = percentage;
        }

        /// <summary>
        /// Gets the status of a flash operation.
        /// </summary>
        public string StatusText
        {
            get { return this.statusText; }
            private set { this.statusText = value; }
        }

        /// <summary>
        /// Gets the progress of a flash operation.
        /// </summary>
        public byte ProgressPercentage
        {
            get { return this.percentage; }
            private set { this.percentage = value; }
        }
    }
}
