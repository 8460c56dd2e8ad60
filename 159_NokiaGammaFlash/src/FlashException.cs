using System;
using System.Runtime.Serialization;
using Nokia.Gamma.Diagnostics;

namespace Nokia.Gamma.Flash
{
    /// <summary>
    /// This class defines an exception thrown from Flash class.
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
        /// Initializes a new instance of the <see cref="FlashException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FlashException(string message)
            : base(FlashException.TraceMessage(message))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashException"/> class with a specified error message 
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public FlashException(string message, Exception inner)
            : base(FlashException.TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context"><see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">info is null.</exception>
        /// <exception cref="SerializationException">The class name is nulll.</exception>
        protected FlashException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Every message passed to a constructor is logged as an error when the exception is
        /// created, even if it is later caught.
        /// </summary>
        private static string TraceMessage(string message)
        {
            Tracer<Flash>.WriteError(message);
            return message;
        }
    }
}
