namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// IFX parsing exceptions
    /// </summary>
    [Serializable]
    public class IfxFileParserException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfxFileParserException"/> class.
        /// </summary>
        public IfxFileParserException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfxFileParserException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        public IfxFileParserException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfxFileParserException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
        public IfxFileParserException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfxFileParserException"/> class.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Context</param>
        protected IfxFileParserException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
