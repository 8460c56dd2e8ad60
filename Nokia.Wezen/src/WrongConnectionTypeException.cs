using System;
using System.Runtime.Serialization;

namespace Nokia.Wezen
{
    /// <summary>
    /// An exception that is thrown when a Wezen library is given a connection of a type that it
    /// can't use (the libraries need an IWezenFuseConnection).
    /// </summary>
    [Serializable]
    public class WrongConnectionTypeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the WrongConnectionTypeException class.
        /// </summary>
        public WrongConnectionTypeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WrongConnectionTypeException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        public WrongConnectionTypeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WrongConnectionTypeException class.
        /// </summary>
        /// <param name="message">A message describing the error that caused the exception.</param>
        /// <param name="inner">The exception thrown that resulted in this exception being thrown.</param>
        public WrongConnectionTypeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WrongConnectionTypeException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected WrongConnectionTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
