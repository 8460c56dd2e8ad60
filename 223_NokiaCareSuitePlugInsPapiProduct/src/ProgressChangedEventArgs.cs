namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;

    /// <summary>
    /// EventArgs Class for progress changed events
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProgressChangedEventArgs class.
        /// </summary>
        /// <param name="progressPercentage">This parameter holds the progress percentage.</param>
        /// <param name="message">This parameter holds the message that will be sent with the event.</param>
        /// <param name="progressType">This parameter holds the type of progress.</param>
        public ProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            this.ProgressPercentage = progressPercentage;
            this.Message = message;
            this.ProgressType = progressType;
        }

        /// <summary>
        /// Gets the progress percentage.
        /// </summary>
        public int ProgressPercentage { get; private set; }

        /// <summary>
        /// Gets the message
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the progress type.
        /// </summary>
        public ProgressType ProgressType { get; private set; }
    }
}
