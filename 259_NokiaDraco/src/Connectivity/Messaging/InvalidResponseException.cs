using System;
using System.Runtime.Serialization;

namespace Nokia.Draco.Connectivity.Messaging
{
    /// \ingroup DracoLibCDoc
    [Serializable()]
    public class InvalidResponseException : Exception
    {
        /// <summary>
        /// Constructor for InvalidResponseException
        /// </summary>
        public InvalidResponseException() : base() { }
        /// <summary>
        /// Constructor for InvalidResponseException
        /// </summary>
        /// <param name="message">Information about the exception</param>
        public InvalidResponseException(string message) : base(message) { }
        /// <summary>
        /// Constructor for InvalidResponseException
        /// </summary>
        /// <param name="message">Information about the exception</param>
        /// <param name="inner">Inner exception</param>
        public InvalidResponseException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Constructor for InvalidResponseException
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected InvalidResponseException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }
    }
}
