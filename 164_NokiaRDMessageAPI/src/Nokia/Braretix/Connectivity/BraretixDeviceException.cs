using System;
using System.Runtime.Serialization;


namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// Thrown when the device refuses a service: it answered with a common message because the
    /// service is not supported.
    /// </summary>
    [Serializable]
    public class BraretixDeviceException : Exception
    {
        public BraretixDeviceException() { }
        public BraretixDeviceException(string message) : base(message) { }
        public BraretixDeviceException(string message, Exception inner) : base(message, inner) { }
        protected BraretixDeviceException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }

    /// <summary>
    /// Thrown when the device refuses a service because it requires authentication before usage.
    /// </summary>
    [Serializable]
    public class BraretixDeviceAuthenticationException : BraretixDeviceException
    {
        public BraretixDeviceAuthenticationException() { }
        public BraretixDeviceAuthenticationException(string message) : base(message) { }
        public BraretixDeviceAuthenticationException(string message, Exception inner) : base(message, inner) { }
        protected BraretixDeviceAuthenticationException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }
}
