/*
 * Defines a WebException subtype for a failed proxy authentication, so code that catches
 * WebException also receives it and can tell it apart by its type. Each constructor forwards its
 * arguments to WebException. The parameterless one supplies a fixed default message. The one
 * taking a response passes WebExceptionStatus.UnknownError as the status. The protected
 * constructor rebuilds an instance from SerializationInfo, which, with the Serializable attribute,
 * lets the exception be serialized.
 */
namespace Nokia.Enterprise.Repository {
    using System;
    using System.Net;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception that is thrown when proxy authentication fails
    /// </summary>
    [Serializable]
    public class ProxyAuthenticationException : WebException {
        /// <summary>
        /// Used only by the parameterless constructor; the other constructors pass the caller's
        /// message through unchanged.
        /// </summary>
        private const string DefaultMessage = "Proxy authentication failed.";

        /// <summary>
        /// Initializes a new instance of the ProxyAuthenticationException class with a default message
        /// </summary>
        public ProxyAuthenticationException()
            : base(DefaultMessage) {
        }

        /// <summary>
        /// Initializes a new instance of the ProxyAuthenticationException class with a specified message
        /// </summary>
        /// <param name="message">Error message</param>
        public ProxyAuthenticationException(string message)
            : base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the ProxyAuthenticationException class with a specified message 
        /// and a reference to the owning exception
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="inner">Inner exception.</param>
        public ProxyAuthenticationException(string message, Exception inner)
            : base(message, inner) {
        }

        /// <summary>
        /// Initializes a new instance of the ProxyAuthenticationException class with a specified message.
        /// a reference to the web response from which the error occurred
        /// and a reference to the owning exception
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="inner">Inner exception.</param>
        /// <param name="response">Web response erroring this exception.</param>
        public ProxyAuthenticationException(string message, Exception inner, WebResponse response)
            : base(message, inner, WebExceptionStatus.UnknownError, response) {
        }

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected ProxyAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
