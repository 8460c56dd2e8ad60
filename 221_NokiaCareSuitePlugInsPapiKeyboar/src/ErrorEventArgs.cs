/*
 * Carries one failure report from the keyboard test as a message, an exception, or both, all fixed
 * at construction and exposed read-only.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    public class ErrorEventArgs : EventArgs
    {
        private readonly string message;
        private readonly Exception error;

        /// <summary>
        /// A message-only report leaves Error null.
        /// </summary>
        public ErrorEventArgs(string message) : this(message, null)
        {
        }

        /// <summary>
        /// An exception-only report gets an empty Message rather than null.
        /// </summary>
        public ErrorEventArgs(Exception error) : this(string.Empty, error)
        {
        }

        public ErrorEventArgs(string message, Exception error)
        {
            this.error = error;
            this.message = message;
        }

        public string Message
        {
            get { return message; }
        }

        public Exception Error
        {
            get { return error; }
        }
    }
}
