/*
 * Defines the error type for the product information module. Each instance writes its message to
 * that module's tracer as soon as it is built.
 */
using System;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.ProductInformation
{
    /// <summary>
    /// Product information module exception
    /// </summary>
    [Serializable]
    public class ProductInformationException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProductInformationException(string message)
            : base(message)
        {
            Tracer<ProductInformation>.WriteError(message);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="format">Format pattern</param>
        /// <param name="args">Format values</param>
        public ProductInformationException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            // The message is formatted twice, once for the base class and once for the trace. A
            // pattern that does not fit its arguments therefore throws FormatException in the base
            // call, before anything is traced.
            Tracer<ProductInformation>.WriteError(string.Format(format, args));
        }
    }
}
