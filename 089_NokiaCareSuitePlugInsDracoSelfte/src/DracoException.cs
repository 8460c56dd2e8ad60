/*
 * An exception that keeps its raw message and an optional integer error code, writes both into
 * serialization data and reads them back, and reports a shortened message. Message returns the
 * text after a leading "AudioVisual:" label when the raw message has one, and the raw message
 * otherwise.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    [Serializable]
    public class DracoException : Exception
    {
        private readonly string innerMessage;
        private readonly int errorCode;

        public DracoException()
        {
            this.innerMessage = string.Empty;
        }

        public DracoException(string message)
            : base(message)
        {
            this.innerMessage = message;
        }

        public DracoException(string message, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
        }

        public DracoException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            this.innerMessage = message;
            this.errorCode = errorCode;
        }

        protected DracoException(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            // These keys must match the ones written in GetObjectData; errorCode stays 0 unless
            // the constructor taking an error code was used.
            this.innerMessage = info.GetString("internalMessage");
            this.errorCode = info.GetInt32("errorCode");
        }

        public override string Message
        {
            // For example, "AudioVisual: Mic failed\nmore" yields "Mic failed", while "Timeout" is
            // returned unchanged.
            get { return ExtractHumanReadableMessage(this.innerMessage); }
        }

        public int ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("internalMessage", this.innerMessage);
            info.AddValue("errorCode", this.errorCode);
        }

        private static string ExtractHumanReadableMessage(string initialMessage)
        {
            // Only the rest of the first line is captured, because the group stops at a newline
            // and the label must start the string.
            const string Pattern = @"^AudioVisual:\s*(?<Message>[^\n]*)";

            var regex = new Regex(Pattern);
            var match = regex.Match(initialMessage);

            string humnReadable = match.Groups["Message"].Value;

            // An empty capture, such as "AudioVisual:" with nothing after it, falls back to the
            // full raw message.
            if (!string.IsNullOrEmpty(humnReadable))
                return humnReadable;

            return initialMessage;
        }
    }
}
