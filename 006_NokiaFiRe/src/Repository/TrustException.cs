namespace Nokia.FiRe.Repository
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;

    /// <summary>
    /// The type of exception that is thrown when a server certificate is considered invalid.
    /// </summary>
    [Serializable]
    public class TrustException : WebException
    {
        private const string DefaultMessage = "Could not establish trust relationship for the SSL/TLS secure channel.";

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustException" /> class.
        /// </summary>
        public TrustException()
            : base(DefaultMessage, WebExceptionStatus.TrustFailure)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustException" /> class with the specified message.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        public TrustException(string message)
            : base(message, WebExceptionStatus.TrustFailure)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustException" /> class with the specified 
        /// message and inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="inner">The exception that has thrown the current exception.</param>
        public TrustException(string message, Exception inner)
            : base(message, inner, WebExceptionStatus.TrustFailure, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustException" /> class with the specified
        /// message, inner exception and response details.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="inner">The exception that has thrown the current exception.</param>
        /// <param name="response">An HTTP response of WebResponse type.</param>
        public TrustException(string message, Exception inner, WebResponse response)
            : base(message, inner, WebExceptionStatus.TrustFailure, response)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustException" /> class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected TrustException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
