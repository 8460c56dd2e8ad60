using System;
using System.Runtime.Serialization;

namespace Nokia.Braretix
{
    /// <summary>
    /// Exception that is thrown when an attempt is made to access the same resources simultaneously
    /// (usually from different threads)
    /// </summary>
    [Serializable]
    public class SimultaneousResourceHandlingException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SimultaneousResourceHandlingException() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimultaneousResourceHandlingException(string message) : base(message) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimultaneousResourceHandlingException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected SimultaneousResourceHandlingException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
