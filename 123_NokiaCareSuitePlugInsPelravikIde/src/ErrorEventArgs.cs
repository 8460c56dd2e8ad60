/*
 * Event data carrying a message and, optionally, the exception behind it; the presenter shows
 * Message as warning text for stop, error and file-write events.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    [CLSCompliant(false)]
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
