/*
 * Defines the error raised by the Mode module. Every instance writes its formatted message to the
 * module tracer when constructed, so creating one logs it even if it is never thrown.
 */
using System;
using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.Mode
{
    /// <summary>
    /// Mode module exception
    /// </summary>
    public class ModeException : Exception
    {
        /// <summary>
        /// Gets or sets StatusCode property.
        /// Returns message status code.
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ModeException(string message)
            : this("{0}", message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="format">Format pattern</param>
        /// <param name="args">Format values</param>
        public ModeException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            // -1 means no device status was received. SetDeviceState replaces it with the error
            // byte from the reply.
            this.StatusCode = -1;
            Tracer<Mode>.WriteError(string.Format(format, args));
        }
    }
}
