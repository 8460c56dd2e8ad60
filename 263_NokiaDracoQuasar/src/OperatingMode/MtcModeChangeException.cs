namespace Nokia.Draco.Quasar.OperatingMode
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception object for any kind of exceptions that are raised while
    /// handling MtcMode changes.
    /// </summary>
    [Serializable]
    public class MtcModeChangeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MtcModeChangeException"/> class. 
        /// </summary>
        public MtcModeChangeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MtcModeChangeException"/> class. 
        /// </summary>
        /// <param name="message">Exception message</param>
        public MtcModeChangeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MtcModeChangeException"/> class. 
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception, the original exception that caused this one to be thrown</param>
        public MtcModeChangeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MtcModeChangeException"/> class. 
        /// </summary>
        /// <param name="info">The information needed for serialization</param>
        /// <param name="context">The context for deserialization</param>
        protected MtcModeChangeException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
