using System;
using System.Runtime.Serialization;

namespace Nokia.Draco.Connectivity.Messaging
{
    /// \ingroup DracoLibCDoc
    [Serializable()]
    public class InvalidResponseParametersException : Exception
    {
        /// <summary>
        /// Constructor for InvalidResponseParametersException
        /// </summary>
        public InvalidResponseParametersException() : base() { }
        /// <summary>
        /// Constructor for InvalidResponseParametersException
        /// </summary>
        /// <param name="message">Information about the exception</param>
        public InvalidResponseParametersException(string message) : base(message) {}
        /// <summary>
        /// Constructor for InvalidResponseParametersException
        /// </summary>
        /// <param name="message">Information about the exception</param>
        /// <param name="inner">Inner exception</param>
        public InvalidResponseParametersException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Constructor for InvalidResponseParametersException
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected InvalidResponseParametersException(SerializationInfo info, StreamingContext context)
			: base(info, context) {}
    }
}
