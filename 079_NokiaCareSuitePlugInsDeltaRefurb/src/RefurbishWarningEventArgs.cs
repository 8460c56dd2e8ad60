/*
 * Event data that passes an exception as a warning. The exception is fixed at construction and
 * read-only after that.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    public class RefurbishWarningEventArgs: System.EventArgs
    {
        public RefurbishWarningEventArgs(Exception exception)
        {
            LoggerError=exception;
        }

        public Exception LoggerError
        {
            get;
            private set;
        }
    }
}
