using System;
using System.Runtime.Serialization;

namespace Nokia.Enterprise.Repository
{
    /// <summary>
    /// This exception provides the class library to specify an SSL/TLS trust error. 
    /// It is a <see cref="System.Net.WebException"/> with the status
    /// <see cref="System.Net.WebExceptionStatus.TrustFailure"/>.
    /// </summary>
    [Serializable]
    public class TrustException : System.Net.WebException
    {
        /// <summary>
        /// Default Message
        /// </summary>
        private const string DefaultMessage = "Could not establish trust relationship for the SSL/TLS secure channel.";

        /// <summary>
        /// TrustException
        /// </summary>
        public TrustException()
            : base(DefaultMessage, System.Net.WebExceptionStatus.TrustFailure)
        {
        }

        /// <summary>
        /// TrustException
        /// </summary>
        /// <param name="message"></param>        
        public TrustException(string message)
            : base(message, System.Net.WebExceptionStatus.TrustFailure)
        {
        }

        /// <summary>
        /// TrustException
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public TrustException(string message, Exception inner)
            : base(message, inner, System.Net.WebExceptionStatus.TrustFailure, null)
        {
        }

        /// <summary>
        /// TrustException
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        /// <param name="response"></param>
        public TrustException(string message, Exception inner, System.Net.WebResponse response)
            : base(message, inner, System.Net.WebExceptionStatus.TrustFailure, response)
        {
        }

        /// <summary>
        /// TrustException
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>        
        protected TrustException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
