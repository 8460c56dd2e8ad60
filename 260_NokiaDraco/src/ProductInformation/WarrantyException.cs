using System;
using Nokia.Draco.Diagnostics;

namespace Nokia.Draco.ProductInformation
{
    /// <summary>
    /// Exception which is thrown by Warranty class.
    /// </summary>
    public class WarrantyException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message.</param>
        public WarrantyException(string message)
            : base(message)
        {
            Tracer<Warranty>.WriteError(message);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="format">A composite format string</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public WarrantyException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            Tracer<Warranty>.WriteError(string.Format(format, args));
        }
    }
}
