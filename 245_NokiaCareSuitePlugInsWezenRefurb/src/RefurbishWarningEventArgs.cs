namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    using System;

    /// <summary>
    /// Event argument class for Warning event from plugin.
    /// </summary>
    public class RefurbishWarningEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishWarningEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception occured.</param>
        public RefurbishWarningEventArgs(Exception exception)
        {
            LoggerError = exception;
        }

        /// <summary>
        /// Gets the exception for logger specific warning.
        /// </summary>
        public Exception LoggerError { get; private set; }
    }
}
