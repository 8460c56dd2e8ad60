using System;
using System.Runtime.Serialization;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Exception class for errors.
    /// </summary>
    [Serializable]
    public class ChiDeviceException : Exception
    {
        /// <summary>
        /// Creates the exception without additional information.
        /// </summary>
        public ChiDeviceException()
        {
        }

        /// <summary>
        /// Creates the exception with additional message information.
        /// </summary>
        /// <param name="message">The message.</param>
        public ChiDeviceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with inner exception information.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner exception.</param>
        public ChiDeviceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor for class.
        /// </summary>
        protected ChiDeviceException(
        SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
