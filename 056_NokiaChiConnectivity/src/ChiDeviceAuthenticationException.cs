using System;
using System.Runtime.Serialization;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Exception class for authentication errors.
    /// </summary>
    [Serializable]
    public class ChiDeviceAuthenticationException : Exception
    {
        /// <summary>
        /// Creates the exception without additional information.
        /// </summary>
        public ChiDeviceAuthenticationException()
        {
        }

        /// <summary>
        /// Creates the exception with additional message information.
        /// </summary>
        /// <param name="message">The message.</param>
        public ChiDeviceAuthenticationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with inner exception information.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner exception.</param>
        public ChiDeviceAuthenticationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor for class.
        /// </summary>
        protected ChiDeviceAuthenticationException(
        SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
