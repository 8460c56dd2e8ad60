using Nokia.Draco.Diagnostics;
using System;

namespace Nokia.Draco.Valnelio.Security
{
    /// <summary>
    /// SecurityException class for lepton.security namespace
    /// </summary>
    public class SecurityException : Exception
    {
        /// <summary>
        /// Default constructor with message parameter.
        /// </summary>
        /// <param name="message">exception message</param>
        public SecurityException(string message)
            : base(message)
        {
            Tracer<Security>.WriteError(message);
        }

        /// <summary>
        /// Constructor with format and arguments.
        /// </summary>
        /// <param name="format">format string</param>
        /// <param name="args">argument parameters</param>
        public SecurityException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            Tracer<Security>.WriteError(string.Format(format, args));
        }
    }
}
