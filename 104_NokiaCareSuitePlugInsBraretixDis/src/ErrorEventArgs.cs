/*
 * Event data carrying a message to show and, optionally, the exception behind it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// InnerException stays null with this constructor.
        /// </summary>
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
