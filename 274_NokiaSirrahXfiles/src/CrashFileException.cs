using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using Nokia.Fuse;
using System.Security;
using Nokia.Sirrah.Base;
using Nokia.Sirrah.Tal.Machine;
using Nokia.Sirrah.Tardis;
using Nokia.Sirrah.Fuse;

namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// Crash file wrapper exception class.
    /// </summary>
    [Serializable]
    public class CrashFileException : Exception
    {
        ///////////////////////////////////////////////////////////////////////////
        // public methods and properties

        #region Construction.

        /// <summary>
        /// Creates a new instance of the CrashFileException class.
        /// </summary>
        public CrashFileException()
        {
        }

        /// <summary>
        /// Creates a new instance of the CrashFileException class.
        /// </summary>
        /// <param name="message"></param>
        public CrashFileException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of the CrashFileException class.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public CrashFileException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Creates a new instance of the CrashFileException class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CrashFileException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
