using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Provides required information regarding an event in the Logger process
    /// </summary>
    public class IntegrityCheckWarningEventArgs : System.EventArgs
    {
        /// <summary>
        /// The constructor of IntegrityCheckWarningEventArgs class
        /// </summary>
        /// <param name="exception">Exception due to this logger error occurance</param>
        public IntegrityCheckWarningEventArgs(Exception exception)
        {
            // The exception is stored as given and may be null.
            LoggerError = exception;
        }

        /// <summary>
        /// Exception due to this logger error occurance
        /// </summary>
        public Exception LoggerError
        {
            get;
            private set;
        }
    }
}
