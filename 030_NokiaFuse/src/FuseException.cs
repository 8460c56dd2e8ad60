namespace Nokia.Fuse
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A generic fuse exception.
    /// </summary>
    public class FuseException : Exception
    {
        internal FuseException()
            : this("Fuse has encountered an exception.", null)
        {
        }

        internal FuseException(Exception innerException)
            : this("Fuse has encountered an exception.", innerException)
        {
        }

        internal FuseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// An exception that indicates that Fuse has failed to locate the service host or communicate with it.
    /// </summary>
    public class FuseServiceHostNotFoundException : FuseException
    {
        internal FuseServiceHostNotFoundException(string message, COMException comException)
            : base(message, comException)
        {
        }
    }
}
