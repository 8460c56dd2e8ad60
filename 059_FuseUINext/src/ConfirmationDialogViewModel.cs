/*
 * Holds the title and message a confirmation dialog displays. It is exported both as its own type
 * and as IConfirmationDialogContext, so callers can fill it in through either type before the
 * dialog reads it.
 */
using System.ComponentModel.Composition;

namespace FuseUINext
{
    [Export(typeof(ConfirmationDialogViewModel))]
    [Export(typeof(IConfirmationDialogContext))]
    public class ConfirmationDialogViewModel : IConfirmationDialogContext
    {
        public string DialogTitle
        {
            get;
            private set;
        }

        public string DialogMessage
        {
            get;
            private set;
        }

        public void SetDialogTitle(string title)
        {
            this.DialogTitle = title;
        }

        public void SetDialogMessage(string message)
        {
            this.DialogMessage = message;
        }
    }
}
