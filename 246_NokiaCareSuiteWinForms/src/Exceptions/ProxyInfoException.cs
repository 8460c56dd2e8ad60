/*
 * Exception for proxy settings failures, with an optional message and inner cause.
 */
using System;

namespace Nokia.CareSuite.WinForms.Exceptions
{
    public class ProxyInfoException : Exception
    {
        public ProxyInfoException()
        {
        }

        public ProxyInfoException(string message)
			: base(message)
        {
        }

        /// <summary>
        /// Takes the inner exception before the message.
        /// </summary>
        public ProxyInfoException(Exception innerException, string message)
			: base(message, innerException)
        {
        }
    }
}
