/*
 * Immutable error data that may carry a message, an exception, or both; the single-argument
 * constructors fill the other field with null or an empty string.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;

    public class ErrorEventArgs : EventArgs
    {
        private readonly string message;
        private readonly Exception error;

        public ErrorEventArgs(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// With only an exception the message is empty, and OnConfigurationReaderErrorOccured
        /// replaces an empty message with its generic configuration warning.
        /// </summary>
        public ErrorEventArgs(Exception error)
            : this(string.Empty, error)
        {
        }

        public ErrorEventArgs(string message, Exception error)
        {
            this.error = error;
            this.message = message;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
        }

        public Exception Error
        {
            get
            {
                return this.error;
            }
        }
    }
}
