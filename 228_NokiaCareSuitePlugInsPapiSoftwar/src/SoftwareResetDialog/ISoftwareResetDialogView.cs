using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    /// <summary>
    /// The view of the software reset dialog.
    /// </summary>
    internal interface ISoftwareResetDialogView
    {
        /// <summary>
        /// Occured error exception.
        /// </summary>
        Exception SoftwareResetError { get; set; }

        /// <summary>
        /// Returns true if the process was cancelled by the user.
        /// </summary>
        bool Canceled { get; set; }

        /// <summary>
        /// Displays the specified message to the user.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="title"> Title of the dialog </param>
        /// <param name="buttons"> Buttons that should be shown in dialog </param>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Sets the progress bar related data.
        /// </summary>
        /// <param name="progressPercentage">Actual progress.</param>
        /// <param name="message">Progress related message.</param>
        /// <param name="progressType">Used to determine how progres bar will behave</param>
        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        /// <summary>
        /// Enables or disables cancel button.
        /// </summary>
        /// <param name="enabled">Determines whether the cancel button should be enabled.</param>
        void SetCancelButtonEnabled(bool enabled);

        /// <summary>
        /// Closes software reset dialog.
        /// </summary>
        void CloseSoftwareResetDialog();
    }
}
