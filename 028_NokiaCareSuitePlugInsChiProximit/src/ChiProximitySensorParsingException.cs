namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception indicates a failure in parsing the response from R&D.
    /// </summary>
    [Serializable]
    public class ChiProximitySensorParsingException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorParsingException"/> class.
        /// </summary>
        public ChiProximitySensorParsingException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorParsingException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ChiProximitySensorParsingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorParsingException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public ChiProximitySensorParsingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorParsingException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ChiProximitySensorParsingException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
