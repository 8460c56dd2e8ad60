using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Class that contains extra data about progress changed.
    /// </summary>
    internal class RefurbishProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishProgressChangedEventArgs"/> class.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="message">The message.</param>
        /// <param name="userState">State of the user.</param>
        public RefurbishProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            // The message travels beside the percentage and user state that the base class already
            // carries.
            Message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; private set; }
    }
}
