using System;
using System.Runtime.Serialization;

namespace Nokia.Wezen
{
    /// <summary>
    /// An exception that is thrown when a method is being called simultaneously
    /// but simultaneous resource handling is prohibited.
    /// </summary>
    [Serializable]
    public class SimultaneousResourceHandlingException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the SimultaneousResourceHandlingException class.
        /// </summary>
        public SimultaneousResourceHandlingException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SimultaneousResourceHandlingException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        public SimultaneousResourceHandlingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SimultaneousResourceHandlingException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        /// <param name="inner">The exception thrown that resulted in this exception being thrown.</param>
        public SimultaneousResourceHandlingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SimultaneousResourceHandlingException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected SimultaneousResourceHandlingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
