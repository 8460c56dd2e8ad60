/*
 * Defines the exception raised by flash operations. Every constructor that takes a message writes
 * it to the error trace before the exception object exists, so each failure is logged even if the
 * exception is later caught and swallowed.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Nokia.Draco.Diagnostics;

    /// <summary>
    /// Exception thrown in Flash operations.
    /// </summary>
    [Serializable]
    public class FlashException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlashException"/> class.
        /// </summary>
        public FlashException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FlashException(string message)
            : base(TraceMessage(message))
        {
        }

        /// <summary>
        /// Runs inside the base constructor call, so tracing happens at construction, not at throw
        /// time, and creating the exception without throwing it still logs the message. It returns
        /// the message unchanged so it can be passed straight on to the base constructor.
        /// </summary>
        private static string TraceMessage(string message)
        {
            Tracer<Flash>.WriteError(message);
            // Returning the same string keeps Exception.Message identical to the traced text.
            return message;
        }

        /// <summary>
        /// Initializes a new instance of the FlashException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public FlashException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected FlashException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
