#region

using System;
#endregion

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Provides event data when the refurbish operation results in a warning.
    /// </summary>
    public class RefurbishWarningEventArgs : System.EventArgs
    {
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="RefurbishWarningEventArgs"/> instance.
        /// </summary>
        /// <param name="exception">Controller exception.</param>
        public RefurbishWarningEventArgs(Exception exception)
        {
            LoggerError = exception;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets program controller exception.
        /// </summary>
        public Exception LoggerError
        {
            get;
            private set;
        }

        #endregion Properties
    }
}
