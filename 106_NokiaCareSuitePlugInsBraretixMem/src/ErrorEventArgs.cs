/*
 * Carries a user-facing error message and, for failed device operations, the exception behind it,
 * for the model's PlugInStopped and ErrorOccurred events.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message)
        {
            this.Message = message;
        }

        public ErrorEventArgs(string message, Exception innerException)
        {
            this.Message = message;
            this.InnerException = innerException;
        }

        public string Message { get; private set; }

        public Exception InnerException { get; private set; }
    }
}
