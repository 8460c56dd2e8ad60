/*
 * Declares a holder that stores an exception through SetException and exposes it read-only.
 */
using System;

namespace FuseUINext
{
    public interface IApplicationExceptionContext
    {
        Exception Exception { get; }

        void SetException(Exception exception);
    }
}
