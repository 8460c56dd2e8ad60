using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;

namespace Nokia.CareSuite.Applications.ApplicationLauncher
{
    /// <summary>
    /// Interface for the application luancher view UI
    /// </summary>
    public interface IApplicationLauncherMainFormView
    {
        /// <summary>
        /// Initialize the features
        /// </summary>
        /// <param name="features">Features</param>
        void InitializeFeatures(IEnumerable<Feature> features);

        /// <summary>
        /// Set the application description
        /// </summary>
        /// <param name="description">Description</param>
        void SetApplicationDescription(string description);

        /// <summary>
        /// Set UI cursor
        /// </summary>
        /// <param name="cursor">Cursor</param>
        void SetCursor(Cursor cursor);

        /// <summary>
        /// Shows a warning dialog on the UI with the specified message
        /// </summary>
        /// <param name="message">The error message that should appear on the dialog</param>
        void ShowWarningDialog(string message);

        /// <summary>
        /// Shows an error dialog on the UI with the specified error details
        /// </summary>
        /// <param name="error">The exception indicating the error occurred</param>
        void ShowErrorDialog(Exception error);

        /// <summary>
        /// Shows the available updates status on the UI
        /// </summary>
        /// <param name="message">The message that the user may want to change to update</param>
        /// <param name="panelVisible">Flag indicating the panel is visible</param>
        void SetUpdatesAvailableStatus(string message, bool panelVisible);
    }
}
