/*
 * Exception type for this library that adds a settable integer ErrorCode to the standard Exception
 * constructors, including the serialization one.
 */
#region Using Directives
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
#endregion

namespace Nokia.NtaBlockLibrary
{
    [Serializable()]
    public class NtaBlockException : Exception
    {
        /// <summary>
        /// Stays 0 unless assigned after construction, since none of the constructors set it.
        /// </summary>
        private int errorCode;
        
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public NtaBlockException() : base() { }
        public NtaBlockException(string message) : base(message) { }
        public NtaBlockException(string message, Exception inner) : base (message, inner) { }
        protected NtaBlockException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
