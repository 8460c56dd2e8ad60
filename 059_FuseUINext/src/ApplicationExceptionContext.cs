/*
 * Single slot for the most recent exception: SetException overwrites it, and Exception returns it,
 * or null before any call.
 */
using System;
using System.ComponentModel.Composition;

namespace FuseUINext
{
    [Export(typeof(IApplicationExceptionContext))]
    public class ApplicationExceptionContext : IApplicationExceptionContext
    {
        private Exception currentException;

        public Exception Exception
        {
            get { return this.currentException; }
        }

        public void SetException(Exception exception)
        {
            this.currentException = exception;
        }
    }
}
