namespace Nokia.Gamma.Mode
{
    using System;

    using Nokia.Gamma.Diagnostics;

    /// <summary>
    /// Device mode service exception.
    /// </summary>
    public class ModeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the ModeException class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public ModeException(string message)
            : base(message)
        {
            // Logging happens at construction, so the message is recorded before the exception is
            // thrown.
            Tracer<Mode>.WriteError(message);
        }

        /// <summary>
        /// Initializes a new instance of the ModeException class.
        /// </summary>
        /// <param name="format">Formatted error message.</param>
        /// <param name="args">Arguments for formatted string.</param>
        public ModeException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            // Every construction logs the error, even if the exception is later caught; the format
            // is applied again here.
            Tracer<Mode>.WriteError(string.Format(format, args));
        }
    }
}
