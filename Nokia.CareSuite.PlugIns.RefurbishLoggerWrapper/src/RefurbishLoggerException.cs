/*
 * Raised when the refurbish log cannot be written: no log directory set, or the directory or file
 * cannot be created or written. The plug-ins show it as a warning; the refurbish itself stands.
 */
namespace Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when the refurbish log cannot be written.
    /// </summary>
    [Serializable]
    public class RefurbishLoggerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishLoggerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public RefurbishLoggerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishLoggerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The exception that caused it.</param>
        public RefurbishLoggerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishLoggerException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected RefurbishLoggerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
