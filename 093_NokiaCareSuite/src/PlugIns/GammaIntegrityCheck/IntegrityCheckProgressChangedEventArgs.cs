using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Wraps the properties of BackgroundWorker's <see cref="ProgressChangedEventArgs"/>, adding also information regarding a message to display
    /// </summary>
    internal class IntegrityCheckProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// The constructor of an IntegrityCheckProgressChangedEventArgs
        /// </summary>
        /// <param name="progressPercentage">Percentage completed</param>
        /// <param name="message">Description associated to the percentage</param>
        /// <param name="userState">User-defined object containing data that you want to pass to the recipient of progress updates.</param>
        public IntegrityCheckProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            // Message travels alongside the base percentage and user state; none of it is
            // validated, so null is accepted.
            Message = message;
        }

        /// <summary>
        /// The message associated to the logged percentage
        /// </summary>
        public string Message
        {
            get;
            private set;
        }
    }
}
