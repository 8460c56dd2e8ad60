using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog
{
    /// <summary>
    /// Represents the view for the Recovery Dialog.
    /// <see cref="RecoveryDialogForm"/> shows Recovery process progress and visualises special conditions, 
    /// such as user action requested by Gamma library. 
    /// </summary>
    public interface IRecoveryDialogView
    {
        /// <summary>
        /// Gets or sets the recovery error.
        /// </summary>
        Exception RecoveryError { get; set; }
        
        /// <summary>
        /// Shows the user interaction dialog.
        /// </summary>
        /// <param name="message">Dialog message.</param>
        /// <param name="title">Dialog title.</param>
        /// <param name="buttons">Diallog buttons.</param>
        /// <returns>Dialog result.</returns>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Shows the user interaction dialog.
        /// </summary>
        /// <param name="message">Dialog message.</param>
        /// <param name="image">Dialog image.</param>
        /// <param name="title">Dialog title.</param>
        /// <param name="buttons">Diallog buttons.</param>
        /// <returns>Dialog result.</returns>
        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);
        
        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="progressPercentage">Completed percentage.</param>
        /// <param name="message">Current operation message.</param>
        /// <param name="progressType">Type of progress.</param>
        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        /// <summary>
        /// Closes user interaction dialog.
        /// </summary>
        void CloseUserInteractionDialog();

        /// <summary>
        /// Sets whether the cancel button is enabled.
        /// </summary>
        /// <param name="enabled"><c>true</c> for enabled, <c>false</c> for disabled.</param>
        void SetCancelButtonEnabled(bool enabled);
    }
}
