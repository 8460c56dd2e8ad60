using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Product Code Change Dialog general operations.
    /// </summary>
    public interface IProductCodeChangeDialogView
    {
        /// <summary>
        /// Holds the error from a failed change so it can be shown after the dialog closes; null
        /// after success.
        /// </summary>
        Exception ProductCodeChangeError { get; set; }

        /// <summary>
        /// Shows a specified message together with given information on the title and with
        /// specified message box buttons.
        /// </summary>
        /// <param name="message">Message which is to be shown in the message box.</param>
        /// <param name="title">Title of the message box.</param>
        /// <param name="buttons">Specified buttons for the message box.</param>
        /// <returns>Returns the form dialog result.</returns>
        DialogResult ShowUserInteractionDialog(
            string message,
            string title,
            MessageBoxButtons buttons);

        /// <summary>
        /// Shows a specified message together with given image and information on the
        /// title and with specified message box buttons.
        /// </summary>
        /// <param name="message">Message which is to be shown in the message box.</param>
        /// <param name="image">Image which is to be shown in the message box.</param>
        /// <param name="title">Title of the message box.</param>
        /// <param name="buttons">Specified buttons for the message box.</param>
        /// <returns>Returns the form dialog result.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "1",
            Justification = "Delegate is the only method.")]
        DialogResult ShowUserInteractionDialog(
            string message,
            Image image,
            string title,
            MessageBoxButtons buttons);

        /// <summary>
        /// Updates flash progress.
        /// </summary>
        /// <param name="progressPercentage">Current progress percentage.</param>
        /// <param name="message">Current progress message.</param>
        /// <param name="progressType">Current indicator of the flash type.</param>
        void SetProgress(int progressPercentage, string message,
            ProgressType progressType);

        /// <summary>
        /// Closes the user interaction dialog.
        /// </summary>
        void CloseUserInteractionDialog();

        /// <summary>
        /// Changes enabled state of the cancel button.
        /// </summary>
        /// <param name="enabled"><c>True</c> if cancel button should be enabled;
        /// otherwise <c>false</c>.</param>
        void SetCancelButtonEnabled(bool enabled);
    }
}
