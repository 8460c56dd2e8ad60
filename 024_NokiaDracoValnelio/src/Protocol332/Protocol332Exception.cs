/*
 * Carries protocol failures as exceptions and writes every exception that has a message to the
 * error trace when it is constructed. The static TraceMessage helper runs while the
 * base-constructor arguments are evaluated, so the trace happens before the exception object
 * exists, and it happens even if the exception is never thrown. The parameterless and
 * serialization constructors do not trace.
 */
namespace Nokia.Draco.Valnelio.Protocol332
{
    using System;
    using System.Runtime.Serialization;
    using Diagnostics;

    /// <summary>
    /// Represents a <see cref="Protocol332Exception"/> which is thrown when
    /// an exception occurs in the 3.32 protocol.
    /// </summary>
    [Serializable]
    public class Protocol332Exception : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Protocol332Exception() 
        { 
        }

        /// <summary>
        /// Traces the message.
        /// </summary>
        /// <param name="message">Message to trace</param>
        /// <returns>The message traced.</returns>
        private static string TraceMessage(string message)
        {
            // Returns its argument unchanged so that it can sit inline in the base(...) call.
            Tracer<Protocol332Exception>.WriteError(message);
            return message;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public Protocol332Exception(string message) : base(TraceMessage(message))
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
        public Protocol332Exception(string message, Exception inner) : base(TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected Protocol332Exception(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
