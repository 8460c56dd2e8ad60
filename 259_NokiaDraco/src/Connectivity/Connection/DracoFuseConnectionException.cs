using System;
using System.Runtime.Serialization;

namespace Nokia.Draco.Connectivity.Connection
{
    /// <summary>
    /// An exception that is thrown when sending messages to a device fails
    /// without a defined exception type.
    /// </summary>
    [Serializable]
    public class DracoFuseConnectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the DracoFuseConnectionException class.
        /// </summary>
        public DracoFuseConnectionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DracoFuseConnectionException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        public DracoFuseConnectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DracoFuseConnectionException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        /// <param name="inner">The exception thrown that resulted in this exception being thrown.</param>
        public DracoFuseConnectionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DracoFuseConnectionException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DracoFuseConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
