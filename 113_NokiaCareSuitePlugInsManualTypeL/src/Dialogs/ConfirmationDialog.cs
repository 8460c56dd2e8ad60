/*
 * Lets the confirmation dialog be driven through its interface. The text setter fills the caption,
 * header and message, the check-box state is read back, and the ShowDialog methods show the dialog
 * modally. Calls from other threads are re-run on the UI thread.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Confirmation dialog.
    /// </summary>
    internal partial class ConfirmationDialog : IConfirmationDialog
    {
        public bool DoNotShowAgain
        {
            get
            {
                PropertyInvoker<bool> propertyGetter = delegate
                {
                    return DoNotShowAgain;
                };

                if (InvokeRequired)
                {
                    return (bool)Invoke(propertyGetter);
                }

                // Read after the dialog closes; true when the user ticked the box.
                return this.DontShowAgainCheckBox.Checked;
            }
        }

        /// <inheritdoc />
        public void SetConfirmationText(string message, string header, string caption)
        {
            MethodInvoker propertyGetter = delegate
            {
                SetConfirmationText(message, header, caption);
            };

            if (InvokeRequired)
            {
                Invoke(propertyGetter);
                return;
            }

            this.Text = caption;
            this.resultPanel.HeaderLabel = header;
            this.resultPanel.MessageLabel = message;
        }

        #region IConfirmationDialog Members

        /// <inheritDoc />
        DialogResult IConfirmationDialog.ShowDialog()
        {
            // Forwards to the form; the OK button's DialogResult closes it with OK.
            return base.ShowDialog();
        }

        DialogResult IConfirmationDialog.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        #endregion
    }
}
