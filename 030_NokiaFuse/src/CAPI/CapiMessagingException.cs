/*
 * An exception that carries the TCSRetVal status from a failed native communication-streams call.
 * The status survives serialization under the key "TcsErrorCode". Constructors that take a message
 * but no status use TCSRetVal.Undefined. The parameterless and status-only constructors leave the
 * message at the base default.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
namespace Nokia.Fuse.CAPI
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class CapiMessagingException : Exception
    {
        private TCSRetVal returnValue;
        public TCSRetVal TcsErrorCode
        {
            get
            {
                return this.returnValue;
            }
        }
        /// <summary>
        /// returnValue stays at the enum's default value.
        /// </summary>
        public CapiMessagingException()
        {
        }
        public CapiMessagingException(TCSRetVal returnValue)
        {
            this.returnValue = returnValue;
        }
        public CapiMessagingException(string message) : this(TCSRetVal.Undefined, message)
        {
        }
        public CapiMessagingException(TCSRetVal returnValue, string message) : base(message)
        {
            this.returnValue = returnValue;
        }
        /// <summary>
        /// Deserialization reads the status back under the same key that GetObjectData writes.
        /// </summary>
        private CapiMessagingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.returnValue = (TCSRetVal)info.GetValue("TcsErrorCode", typeof(TCSRetVal));
        }
        /// <summary>
        /// Adds the status before the base data so both are stored.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("TcsErrorCode", this.returnValue, typeof(TCSRetVal));
            base.GetObjectData(info, context);
        }
        private CapiMessagingException(TCSRetVal returnValue, SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.returnValue = returnValue;
        }
        public CapiMessagingException(string message, Exception innerException) : this(TCSRetVal.Undefined, message, innerException)
        {
        }
        public CapiMessagingException(TCSRetVal returnValue, string message, Exception innerException) : base(message, innerException)
        {
            this.returnValue = returnValue;
        }
        /// <summary>
        /// The status text is followed directly by the base exception text, with no separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Return value: ").Append(returnValue.ToString()).Append(base.ToString());
            return stringBuilder.ToString();
        }
    }
}
