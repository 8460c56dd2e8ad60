using System;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// This exception is thrown if decorating a control with the skin fails.
    /// </summary>
    [Serializable]
    public sealed class DecorationFailedException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DecorationFailedException()
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        public DecorationFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor. Initializes the Message used to string get information about the exception.
        /// </summary>
        /// <param name="message">Contains the information why the exception is thrown.</param>
        /// <param name="innerException">Another exception class instance that can be passed as well.</param>
        public DecorationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialized constructor.
        /// </summary>
        private DecorationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
