namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Runtime.Serialization;
    using Nokia.Draco.Diagnostics;

    /// <summary>
    /// This exception is used to indicate any error that occured in flash api.
    /// </summary>
    [Serializable]
    public class FlashException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the FlashException class.
        /// </summary>
        public FlashException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FlashException class.
        /// </summary>
        /// <param name="message">String representing exception message.</param>
        public FlashException(string message)
            : base(TraceMessage(message))
        {
        }

        /// <summary>
        /// Writes exception error message to application trace file.
        /// </summary>
        /// <param name="message">Exception error message as string</param>
        /// <returns>Original exception error message string.</returns>
        private static string TraceMessage(string message)
        {
            Tracer<Flash>.WriteError(message);
            return message;
        }

        /// <summary>
        /// Initializes a new instance of the FlashException class.
        /// </summary>
        /// <param name="message">String representing exception message.</param> 
        /// <param name="inner">Reference to inner exception.</param>
        public FlashException(string message, Exception inner)
            : base(TraceMessage(message), inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FlashException class.
        /// </summary>
        /// <param name="info">The SerializationInfo class contains all the information that is needed to serialize or deserialize an object.
        /// It is used when serializing or deserializing an object.</param>
        /// <param name="context">The StreamingContext structure describes the source and destination of a given serialized stream
        /// and provides an additional caller-defined context.</param>
        protected FlashException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
