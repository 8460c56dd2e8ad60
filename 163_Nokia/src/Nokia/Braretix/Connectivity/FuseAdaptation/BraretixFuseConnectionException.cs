using System;
using System.Runtime.Serialization;

namespace Nokia.Braretix.Connectivity.FuseAdaptation
{
    /// <summary>
    /// Provides exception thrown by Braretix when error occurred with connectivity module COM libraries.
    /// </summary>
    [Serializable]
    public class BraretixFuseConnectionException : Exception
    {
        /// <summary>
        /// Constructs a new instance of BraretixFuseConnectionException class.
        /// </summary>
        public BraretixFuseConnectionException()
            : base()
        {
        }

        /// <summary>
        /// Constructs a new instance of BraretixFuseConnectionException class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public BraretixFuseConnectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a new instance of BraretixFuseConnectionException class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="inner">Inner exception if available.</param>
        public BraretixFuseConnectionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructs a new instance of BraretixFuseConnectionException class.
        /// </summary>
        /// <param name="info">A System.Runtime.Serialization.SerializationInfo object.</param>
        /// <param name="context">A System.Runtime.Serialization.StreamingContext object.</param>
        protected BraretixFuseConnectionException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
