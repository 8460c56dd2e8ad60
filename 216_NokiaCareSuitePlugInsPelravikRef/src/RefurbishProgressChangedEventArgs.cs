#region

using System.ComponentModel;

#endregion

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Provides event data when progress is changed.
    /// </summary>
    internal class RefurbishProgressChangedEventArgs : ProgressChangedEventArgs
    {
        #region Constructors

        /// <summary>
        ///  Creates a new <see cref="RefurbishProgressChangedEventArgs"/> instance.
        /// </summary>
        /// <param name="progressPercentage">Percentage indicating operation progress.</param>
        /// <param name="message">Message for the given operation.</param>
        /// <param name="userState">User state object provided to Report call.</param>
        public RefurbishProgressChangedEventArgs(int progressPercentage, string message, object userState)
            : base(progressPercentage, userState)
        {
            this.Message = message;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets user message for the progress notification.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }

        #endregion Properties
    }
}
