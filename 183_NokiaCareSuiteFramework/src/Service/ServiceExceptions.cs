using System;

namespace Nokia.CareSuite.Framework.Service
{
    /// <summary>
    /// The exception that is thrown when a service is started while it is already started.
    /// </summary>
    [Serializable]
    public sealed class ServiceAlreadyStartedException : Exception
    {
        /// <summary>
        /// Creates new ServiceAlreadyStartedException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public ServiceAlreadyStartedException(string message) : base(message) { }
    }

    /// <summary>
    /// The exception that is thrown when a service is used before it is started.
    /// </summary>
    [Serializable]
    public sealed class ServiceNotStartedException : Exception
    {
        /// <summary>
        /// Creates new ServiceNotStartedException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public ServiceNotStartedException(string message) : base(message) { }
    }

    /// <summary>
    /// The exception that is thrown when a service that has malfunctioned is used.
    /// </summary>
    [Serializable]
    public sealed class ServiceMalfunctionedException : Exception
    {
        /// <summary>
        /// Creates new ServiceMalfunctionedException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public ServiceMalfunctionedException(string message) : base(message) { }
    }

    /// <summary>
    /// The exception that is thrown when starting a service fails.
    /// </summary>
    [Serializable]
    public sealed class ServiceStartException : Exception
    {
        /// <summary>
        /// Creates new ServiceStartException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        /// <param name="inner">Exception that made the start fail.</param>
        public ServiceStartException(string message, Exception inner) : base(message, inner) { }
    }
}
