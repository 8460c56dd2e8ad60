/*
 * Turns a COMException from the Fuse COM layer into a FuseException, or into its service-host
 * subtype for one error code.
 */
using System;
using System.Runtime.InteropServices;

namespace Nokia.Fuse
{
    internal static class COMExceptionTranslator
    {
        public static FuseException Translate(COMException comException)
        {
            if (comException == null)
            {
                throw new ArgumentNullException("comException");
            }

            // Other codes get the generic default message and keep the COM exception only as the
            // inner exception.
            switch (comException.ErrorCode)
            {
                case -2080313329:
                    return new FuseServiceHostNotFoundException(comException.Message, comException);
                default:
                    return new FuseException(comException);
            }
        }
    }
}
