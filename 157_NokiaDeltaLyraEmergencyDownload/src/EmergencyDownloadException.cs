/*
 * Defines the exception this download layer throws when a step fails, usually wrapping the
 * protocol or runtime exception that caused it. Every constructor that takes a message writes that
 * message to the error trace before passing it to the base exception.
 */
namespace Nokia.Delta.Lyra.EmergencyDownload
{
    using System;
    using System.Runtime.Serialization;

    using Nokia.Delta.Diagnostics;

    [Serializable]
    public class EmergencyDownloadException : Exception
    {
        public EmergencyDownloadException()
        {
        }

        public EmergencyDownloadException(string message) : base(TraceMessage(message))
        {
        }

        public EmergencyDownloadException(string message, Exception inner) : base(TraceMessage(message), inner)
        {
        }

        protected EmergencyDownloadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private static string TraceMessage(string message)
        {
            Tracer<EmergencyDownloadException>.WriteError(message);
            return message;
        }
    }
}
