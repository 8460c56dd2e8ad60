using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Nokia.CareSuite.PlugIns.PapiSimTest.Exceptions
{
    /// <summary>
    /// Class PapiException handles exceptions thrown by PAPI
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        private readonly string innerMessage;
        private readonly int errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        public PapiException()
        {
            innerMessage = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException" /> class.
        /// </summary>
        /// <param name="message">Error message</param>
        public PapiException(string message)
            : base(message)
        {
            innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException" /> class.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="inner">Exception which caused this one</param>
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
            innerMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException" /> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="errorCode">Error code returned by PAPI</param>
        /// <param name="inner">Exception which caused this one</param>
        public PapiException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            innerMessage = message;
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected PapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.innerMessage = info.GetString("internalMessage");
            this.errorCode = info.GetInt32("errorCode");
        }

        /// <summary>
        /// Gets the human readable error message.
        /// </summary>
        public override string Message
        {
            get { return ExtractHumanReadableMessage(innerMessage); }
        }

        /// <summary>
        /// Gets error code given by PAPI.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Sets the with parameter name and value. 
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase", Justification = "Basic exception implementation.")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("internalMessage", this.innerMessage);
            info.AddValue("errorCode", this.errorCode);
        }

        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            var matchStartingWithAudioVisualAndWhichHasSpaceAtTheBeginningOfTheMessagePattern = new System.Text.RegularExpressions.Regex("^AudioVisual:\\s*(?<Message>[^\\n]*)");
            var match = matchStartingWithAudioVisualAndWhichHasSpaceAtTheBeginningOfTheMessagePattern.Match(initialMessage);
            var message = match.Groups["Message"].Value;

            return string.IsNullOrEmpty(message) ? initialMessage : message;
        }
    }
}
