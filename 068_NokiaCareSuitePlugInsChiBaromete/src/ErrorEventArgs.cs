/*
 * Event data holding a user-facing message and, optionally, the exception behind it; the
 * one-argument constructor leaves InnerException null, as used for disconnect notices.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message)
        {
            Message = message;
        }

        public ErrorEventArgs(string message, Exception innerException)
        {
            Message = message;
            InnerException = innerException;
        }

        public string Message { get; private set; }
        public Exception InnerException { get; private set; }
    }
}
