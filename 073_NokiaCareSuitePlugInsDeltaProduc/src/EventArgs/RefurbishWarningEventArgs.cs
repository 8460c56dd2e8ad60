/*
 * Event data of a warning from the refurbish logger: the error it reported.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs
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
