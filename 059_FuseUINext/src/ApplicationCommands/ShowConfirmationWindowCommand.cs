/*
 * Asks the user to confirm, in the modal confirmation dialog, with Yes and No. The title and message
 * go into the IConfirmationDialogContext first and are shown by the dialog created next; the
 * dialog's result (true for Yes, false for No, null when closed otherwise) is returned.
 */
using System.ComponentModel.Composition;
using FuseUINext.Properties;

namespace FuseUINext.ApplicationCommands
{
    [Export(typeof(ShowConfirmationWindowCommand))]
    public class ShowConfirmationWindowCommand
    {
        private readonly IWindowManager windowManager;
        private readonly ConfirmationDialogViewModel confirmationDialogContext;

        [ImportingConstructor]
        public ShowConfirmationWindowCommand(IWindowManager windowManager, ConfirmationDialogViewModel confirmationDialogContext)
        {
            this.windowManager = windowManager;
            this.confirmationDialogContext = confirmationDialogContext;
        }

        /// <summary>
        /// Asks the user to confirm cancelling.
        /// </summary>
        /// <returns>True when the user confirmed.</returns>
        public bool? Execute()
        {
            return this.Execute(Resources.CancelConfirmation_Title, Resources.CancelConfirmation_Message);
        }

        /// <summary>
        /// Asks the user to confirm with the given title and message.
        /// </summary>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="message">Question shown in the dialog.</param>
        /// <returns>True when the user confirmed.</returns>
        public bool? Execute(string title, string message)
        {
            this.confirmationDialogContext.SetDialogTitle(title);
            this.confirmationDialogContext.SetDialogMessage(message);

            using (var window = this.windowManager.CreateWindow<CancelConfirmationDialog>())
            {
                var dialog = window.Value;
                dialog.Title = this.confirmationDialogContext.DialogTitle;
                dialog.MessageBlock.Text = this.confirmationDialogContext.DialogMessage;
                return dialog.ShowDialog();
            }
        }
    }
}
