namespace Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs
{
    using System;

    /// <summary>
    /// Provides data for recovery progress changed event.
    /// </summary>
    public class RecoveryProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">Progress percentage.</param>
        /// <param name="message">Progress message.</param>
        /// <param name="progressType">Progress type.</param>
        public RecoveryProgressChangedEventArgs(int progressPercentage, string message, ProgressType progressType)
        {
            this.ProgressPercentage = progressPercentage;
            this.Message = message;
            this.ProgressType = progressType;
        }

        /// <summary>
        /// Gets the progress percentage.
        /// </summary>
        /// <value>Progress percentage.</value>
        public int ProgressPercentage { get; private set; }

        /// <summary>
        /// Gets message.
        /// </summary>
        /// <value>Progress message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets progress type.
        /// </summary>
        /// <value>Progress type.</value>
        public ProgressType ProgressType { get; private set; }
    }
}
