/*
 * Two exception types carry the numeric code that OSBL or Fuse returned when a step failed. The
 * thrower passes the code to a constructor, and callers read it back through the read-only
 * ErrorCode property.
 */
using System;
using System.Runtime.Serialization;

namespace Nokia.Wezen.Programming
{
    /// <summary>
    /// The exception that is thrown if OSBL returns an error.
    /// </summary>
    [Serializable]
    public class OsblReturnedErrorException : Exception
    {
        /// <summary>
        /// Every public constructor sets this field from its argument.
        /// </summary>
        int errorCode = 0;

        /// <summary>
        /// No message is passed, so Message falls back to the default text of Exception.
        /// </summary>
        public OsblReturnedErrorException(int errorCode)
        {
            this.errorCode = errorCode;
        }
        public OsblReturnedErrorException(string message, int errorCode)
            : base(message)
        {
            this.errorCode = errorCode;
        }
        /// <summary>
        /// inner becomes InnerException, so the lower-level failure travels with the OSBL code.
        /// </summary>
        public OsblReturnedErrorException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            this.errorCode = errorCode;
        }
        protected OsblReturnedErrorException(
            SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }
    }


    /// <summary>
    /// The exception that is thrown if Fuse returns an error.
    /// </summary>
    [Serializable]
    public class FuseReturnedErrorException : Exception
    {
        /// <summary>
        /// This field is a long, so a Fuse code wider than 32 bits keeps its full value, unlike the
        /// int used for OSBL.
        /// </summary>
        long errorCode = 0;

        public FuseReturnedErrorException(long errorCode)
        {
            this.errorCode = errorCode;
        }
        public FuseReturnedErrorException(string message, long errorCode)
            : base(message)
        {
            this.errorCode = errorCode;
        }
        public FuseReturnedErrorException(string message, long errorCode, Exception inner)
            : base(message, inner)
        {
            this.errorCode = errorCode;
        }
        protected FuseReturnedErrorException(
            SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public long ErrorCode
        {
            get { return errorCode; }
        }
    }
}
