/*
 * Event data of a warning from the refurbish logger.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs
{
    public class RefurbishWarningEventArgs : System.EventArgs
    {
        public RefurbishWarningEventArgs(Exception exception)
        {
            this.LoggerError = exception;
        }

        public Exception LoggerError { get; private set; }
    }
}
