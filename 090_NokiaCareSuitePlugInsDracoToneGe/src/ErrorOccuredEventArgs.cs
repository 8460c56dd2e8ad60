/*
 * Carries an exception and an optional message for error events. Message prefers the explicit
 * text, then the exception's own message, then an empty string. For example, an instance built
 * from only an exception whose message is "timeout" returns "timeout".
 */
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    using System;

    public class ErrorOccuredEventArgs : EventArgs
    {
        public ErrorOccuredEventArgs(Exception error)
            : this(string.Empty, error)
        {
        }

        public ErrorOccuredEventArgs(string message, Exception error)
        {
            this.message = message;
            this.Error = error;
        }

        public Exception Error { get; private set; }

        public string Message
        {
            get
            {
                if (!string.IsNullOrEmpty(this.message))
                {
                    return this.message;
                }

                if (this.Error != null && !string.IsNullOrEmpty(this.Error.Message))
                {
                    return this.Error.Message;
                }

                return string.Empty;
            }
        }

        private string message;
    }
}
