using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    /// <summary>
    /// Recovery dialog view interface
    /// </summary>
    public interface IRecoveryDialogView
    {
        /// <summary>
        /// Gets an recovery error from the view (if any). Setter is for testing.
        /// </summary>
        Exception RecoveryError { get; set; }

        /// <summary>
        /// Shows the user interaction dialog asking user an action (i.e. do you want to ...).
        /// </summary>
        /// <param name="message">Dialog message</param>
        /// <param name="title">Dialog title</param>
        /// <param name="buttons">Dialog buttons</param>
        /// <returns>User's selection</returns>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Shows the user interaction dialog asking user an action (i.e. do you want to ...).
        /// </summary>
        /// <param name="message">Dialog message</param>
        /// <param name="image">Dialog image</param>
        /// <param name="title">Dialog title</param>
        /// <param name="buttons">Dialog buttons</param>
        /// <returns>User's selection</returns>
        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Sets progress to the recovery dialog.
        /// </summary>
        /// <param name="progressPercentage">Progress percentage value (in range 0-100).</param>
        /// <param name="message">Shown information message.</param>
        /// <param name="progressType">Type of the progess.</param>
        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        /// <summary>
        /// Closes user interaction dialog.
        /// </summary>
        void CloseUserInteractionDialog();

        /// <summary>
        /// Sets cancel button enabled.
        /// </summary>
        /// <param name="enabled">value indicating should button be enabled</param>
        void SetCancelButtonEnabled(bool enabled);
    }
}

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Progress types.
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// Normal marks ongoing progress; Faulted marks a recovery that failed, and the dialog can
        /// then show the error from RecoveryError.
        /// </summary>
        Normal, Faulted,
        /// <summary>
        /// Final state passed to SetProgress once the recovery finishes; the percentage is expected
        /// to be in the 0-100 range.
        /// </summary>
        Completed
    }
}
