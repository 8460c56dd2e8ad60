/*
 * Signals a failure while authenticating with a device. It derives directly from Exception rather
 * than ChiDeviceException, so callers must catch it separately; the constructors follow
 * Exception's standard set.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Exception thrown when an error occurs while authenticating with a device.
    /// </summary>
    [Serializable]
    public class ChiDeviceAuthenticationException : Exception
    {
        public ChiDeviceAuthenticationException()
        {
        }

        public ChiDeviceAuthenticationException(string message)
            : base(message)
        {
        }

        public ChiDeviceAuthenticationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Called by the serialization formatter to restore the message and inner exception when a
        /// serialized instance is rebuilt.
        /// </summary>
        protected ChiDeviceAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
