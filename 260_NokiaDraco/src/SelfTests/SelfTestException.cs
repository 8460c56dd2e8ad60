using System;
using Nokia.Draco.Diagnostics;

namespace Nokia.Draco.SelfTests
{
    /// <summary>
    /// Exception which is thrown by SelfTests class.
    /// </summary>
    public class SelfTestException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message.</param>
        public SelfTestException(string message)
            : base(message)
        {
            Tracer<SelfTests>.WriteError(message);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="format">A composite format string</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public SelfTestException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            Tracer<SelfTests>.WriteError(string.Format(format, args));
        }
    }
}
