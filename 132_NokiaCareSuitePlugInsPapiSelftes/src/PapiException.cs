/*
 * Holds an error message and an integer error code for the PapiSelftest plug-in, and keeps both
 * through serialization. The raw message given to a constructor is stored apart from the base
 * message, and Message returns a shortened form of it. GetObjectData writes the raw text and code
 * under "internalMessage" and "errorCode", and the protected constructor reads them back, so those
 * keys must match.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.PapiSelftest
{
    [Serializable]
    public class PapiException : Exception
    {
        public PapiException()
        {
            // Without arguments the code stays 0 and Message returns an empty string, because the
            // pattern cannot match empty text.
            innerMessage = string.Empty;
        }

        public PapiException(string message)
            :base(message)
        {
            innerMessage = message;
        }

        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
            innerMessage = message;
        }

        public PapiException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            innerMessage = message;
            this.errorCode = errorCode;
        }

        protected PapiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            innerMessage = info.GetString("internalMessage");
            errorCode = info.GetInt32("errorCode");
        }

        /// <summary>
        /// Message
        /// </summary>
        public override string Message
        {
            get
            {
                return ExtractHumanReadableMessage(innerMessage);
            }
        }

        /// <summary>
        /// ErrorCode
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return errorCode;
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("internalMessage", innerMessage);
            info.AddValue("errorCode", errorCode);
        }

        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            // A match needs the text to start with "AudioVisual:"; for "AudioVisual:  Camera
            // failed\nmore" the group is "Camera failed". Otherwise, or with nothing after the
            // prefix, the whole message is returned.
            Regex regex = new Regex("^AudioVisual:\\s*(?<Message>[^\\n]*)");

            Match match = regex.Match(initialMessage);

            string message = match.Groups["Message"].Value;
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }

            return initialMessage;
        }

        readonly string innerMessage;
        readonly int errorCode;
    }
}
