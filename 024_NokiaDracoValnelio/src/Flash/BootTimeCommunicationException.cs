using System;
using System.Runtime.Serialization;
using Nokia.Draco.Diagnostics;

namespace Nokia.Draco.Valnelio.Flash
{
    [Serializable]
    public class BootTimeCommunicationException : Exception
    {
        public BootTimeCommunicationException()
        {
        }

        private static string TraceMessage(string message)
        {
            Tracer<BootTimeCommunicationException>.WriteError(message);
            return message;
        }

        public BootTimeCommunicationException(string message)
            : base(TraceMessage(message))
        {
        }

        public BootTimeCommunicationException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        {
        }

        protected BootTimeCommunicationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
