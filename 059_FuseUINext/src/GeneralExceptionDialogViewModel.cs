/*
 * Backs the general exception dialog. On construction it captures the current application
 * exception's message and builds a details text from that exception and every inner exception. It
 * also exposes a DetailsVisible toggle that raises DetailsVisibleChanged on each assignment.
 * Because the part is non-shared, every import gets a fresh instance with the exception current at
 * that moment.
 */
using System;
using System.ComponentModel.Composition;

namespace FuseUINext
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("GeneralException")]
    internal class GeneralExceptionDialogViewModel
    {
        private readonly string message;
        private readonly string details;

        private bool detailsVisible;

        [ImportingConstructor]
        public GeneralExceptionDialogViewModel(IApplicationExceptionContext applicationExceptionContext)
        {
            message = applicationExceptionContext.Exception.Message;
            details = GetDetails(applicationExceptionContext.Exception);
        }

        public event EventHandler DetailsVisibleChanged;

        public string Message
        {
            get
            {
                return message;
            }
        }

        public string Details
        {
            get
            {
                return details;
            }
        }

        public bool DetailsVisible
        {
            get
            {
                return detailsVisible;
            }
            set
            {
                // The event is raised on every assignment, even when the value does not change.
                detailsVisible = value;
                OnDetailsVisibleChanged();
            }
        }

        /// <summary>
        /// Walks the InnerException chain from outermost to innermost and appends each message
        /// followed by a blank line. An outer exception with one inner exception yields the outer
        /// message, a blank line, the inner message and a blank line. A null exception gives an
        /// empty string.
        /// </summary>
        private static string GetDetails(Exception exception)
        {
            string details = string.Empty;
            for (; exception != null; exception = exception.InnerException)
            {
                details += exception.Message + Environment.NewLine + Environment.NewLine;
            }
            return details;
        }

        private void OnDetailsVisibleChanged()
        {
            // Copying the delegate first keeps a handler removed between the null check and the
            // call from causing a null invocation.
            var handler = DetailsVisibleChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
