using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    /// <summary>
    /// Represents the class that stores Percentage completion and Message specific to refurbisher progress.
    /// </summary>
    internal class RefurbishProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishProgressChangedEventArgs"/> class
        /// </summary>
        /// <param name="progressPercentage">Progress Percentage</param>
        /// <param name="message">Message to be passed to UI</param>
        /// <param name="userState">Expression</param>
        public RefurbishProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            Message = message;
        }

        /// <summary>
        /// Gets the Warning Message to be passed to UI
        /// </summary>
        public string Message { get; private set; }
    }
}
