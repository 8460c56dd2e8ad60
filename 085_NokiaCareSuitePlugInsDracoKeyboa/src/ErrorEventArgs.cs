/*
 * Event data carrying an error message, an exception, or both. The single-argument constructors
 * set the missing part to null or an empty string.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    public class ErrorEventArgs : EventArgs
    {
        private readonly string message;
        private readonly Exception error;

        public ErrorEventArgs(string message) : this(message, null) { }
        public ErrorEventArgs(Exception error) : this(string.Empty, error) { }
        public ErrorEventArgs(string message, Exception error)
        {
            this.error = error;
            this.message = message;
        }

        public string Message
        {
            get { return this.message; }
        }

        public Exception Error
        {
            get { return this.error; }
        }
    }
}
