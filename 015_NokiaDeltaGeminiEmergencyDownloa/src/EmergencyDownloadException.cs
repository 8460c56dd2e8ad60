/*
 * Wraps emergency download failures in an exception whose message-taking constructors pass the
 * message through TraceMessage before handing it to the base Exception. Every such construction
 * therefore writes an error trace, even when the exception is later caught and ignored. The
 * parameterless and serialization constructors skip tracing. The protected serialization
 * constructor, together with the Serializable attribute, lets the type be deserialized.
 */
namespace Nokia.Delta.Gemini.EmergencyDownload
{
    using System;
    using System.Runtime.Serialization;

    using Nokia.Delta.Diagnostics;

    /// <summary>
    /// Exception specification for emergency download.
    /// </summary>
    [Serializable]
    public class EmergencyDownloadException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownloadException"/> class.
        /// </summary>
        public EmergencyDownloadException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownloadException"/> class.
        /// </summary>
        /// <param name="message">
        /// The exception message.
        /// </param>
        public EmergencyDownloadException(string message)
            : base(TraceMessage(message))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownloadException"/> class.
        /// </summary>
        /// <param name="message">
        /// The exception message.
        /// </param>
        /// <param name="inner">
        /// The inner exception.
        /// </param>
        public EmergencyDownloadException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyDownloadException"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info.
        /// </param>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        protected EmergencyDownloadException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        /// <summary>
        /// Trace an error out and return the <paramref name="message"/>.
        /// </summary>
        /// <param name="message">
        /// The message to trace.
        /// </param>
        /// <returns>
        /// The original <paramref name="message"/>.
        /// </returns>
        private static string TraceMessage(string message)
        {
            // This runs inside the base constructor's argument list, before the object exists,
            // which is why it is static. The trace happens when the exception is constructed, not
            // when it is thrown.
            Tracer<EmergencyDownloadException>.WriteError(message);

            // The message is returned unchanged so the call can sit inline in the base(...)
            // argument list.
            return message;
        }
    }
}
