using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// The interface for the Delta Product Code Change Dialog View.
    /// </summary>
    public interface IProductCodeChangeDialogView
    {
        /// <summary>
        /// Gets or sets the Product code change Error
        /// </summary>
        Exception ProductCodeChangeError { get; set; }

        /// <summary>
        /// Function to show User Interaction Dialog for custom message. 
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="title">Title for the Message Box</param>
        /// <param name="buttons">Buttons of the Message Box</param>
        /// <returns>The DialogResult</returns>
        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Function to show User Interaction Dialog with an image.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="image">User Interaction Dialog image</param>
        /// <param name="title">Title for the Message Box</param>
        /// <param name="buttons">Buttons of the Message Box</param>
        /// <returns>The DialogResult</returns>
        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);

        /// <summary>
        /// Function to set progress bar. 
        /// </summary>
        /// <param name="progressPercentage">Progress Percentage</param>
        /// <param name="message">Message</param>
        /// <param name="progressType">Progress Type of the progress bar.</param>
        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        /// <summary>
        /// Function to close the User Interaction Dialog.
        /// </summary>
        void CloseUserInteractionDialog();

        /// <summary>
        /// Method to set the Cancel Button as Enabled.
        /// </summary>
        /// <param name="enabled">Whether the Cancel Button is enabled</param>
        void SetCancelButtonEnabled(bool enabled);
    }
}
