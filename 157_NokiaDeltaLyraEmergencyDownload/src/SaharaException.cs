using System;
using System.Runtime.Serialization;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Sahara class related exception
    /// </summary>
    [Serializable]
    public class SaharaException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaharaException"/> class.
        /// </summary>
        public SaharaException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaharaException"/> class with message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public SaharaException(string message)
            : base(TraceMessage(message))

        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaharaException"/> class with message and inner exception.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="inner">
        /// The exception that is the cause of the current exception.
        /// </param>
        public SaharaException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaharaException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown when <paramref name="info"/> is null</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">
        /// Thrown when the class name is null or <see cref="P:System.Exception.HResult"/> is zero (0).</exception>
        protected SaharaException(SerializationInfo info, StreamingContext context)

            : base(info, context)
        {
        }

        /// <summary>
        /// Adds a trace for error message and returns message.
        /// </summary>
        /// <param name="message">Message to add.</param>
        /// <returns>Same message that was given as argument</returns>
        private static string TraceMessage(string message)
        {
            // Every message is traced when the exception is built, even if a caller later catches
            // it.
            Tracer<SaharaException>.WriteError(message);
            return message;
        }
    }
}
