/*
 * Exception for failed crash file operations. Both constructors also write the final message to
 * the error trace, so the code that throws needs no separate logging.
 */
using System;

using Nokia.Delta.Diagnostics;

namespace Nokia.Delta.CrashFiles
{
    [Serializable]
    public class CrashFilesException : Exception
    {
        #region Constructors
        public CrashFilesException(string message)
            : base(message)
        {
            Tracer<CrashFiles>.WriteError(message);
        }

        public CrashFilesException(string format, params object[] args)
            : base(String.Format(format, args))
        {
            Tracer<CrashFiles>.WriteError(String.Format(format, args));
        }
        #endregion Constructors
    }
}
