/*
 * Signals a failure while communicating with a device. It derives straight from Exception, so
 * catching it does not also catch the authentication exception.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Exception thrown when an error occurs while communicating with a device.
    /// </summary>
    [Serializable]
    public class ChiDeviceException : Exception
    {
        public ChiDeviceException()
        {
        }

        public ChiDeviceException(string message)
            : base(message)
        {
        }

        public ChiDeviceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, restoring its message and inner exception
        /// on deserialization.
        /// </summary>
        protected ChiDeviceException(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
