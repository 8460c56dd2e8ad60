using System;
using System.Runtime.Serialization;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Exception class to handle firehose related issues.
    /// </summary>
    [Serializable]
    public class FirehoseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FirehoseException"/> class.
        /// </summary>
        public FirehoseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirehoseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FirehoseException(string message)
            : base(TraceMessage(message))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirehoseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.  If the innerException parameter is not null, the current exception is raised in a catch block that handles the inner exception.</param>
        public FirehoseException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirehoseException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or System.Exception.HResult is zero (0).</exception>
        /// <exception cref="T:System.ArgumentNullException">The info parameter is null.</exception>
        protected FirehoseException(SerializationInfo info, StreamingContext context)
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
            // The message is traced as an error whenever the exception is built, even if it is
            // later caught.
            Tracer<FirehoseException>.WriteError(message);
            return message;
        }
    }
}
