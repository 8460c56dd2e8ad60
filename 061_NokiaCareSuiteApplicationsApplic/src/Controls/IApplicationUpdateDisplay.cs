using System;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    /// <summary>
    /// Interface for an application update display control
    /// </summary>
    public interface IApplicationUpdateDisplay
    {
        /// <summary>
        /// Command executed event
        /// </summary>
        event EventHandler<UpdateCommandEventArgs> CommandExecuted;

        /// <summary>
        /// Gets the ApplicationUpdateInfo object
        /// </summary>
        /// <value>
        /// The ApplicationUpdateInfo object
        /// </value>
        ApplicationUpdateInfo ApplicationUpdateInfo { get; }

        /// <summary>
        /// Set update status
        /// </summary>
        /// <param name="updateStatus">update status</param>
        /// <param name="updateCommand">update command</param>
        /// <param name="progressPercentage">progress percentage</param>
        /// <param name="message">message</param>
        /// <param name="error">error</param>
        void SetUpdateStatus(UpdateStatus updateStatus, UpdateCommand updateCommand = UpdateCommand.None, int progressPercentage = 0, string message = null, Exception error = null);

        /// <summary>
        /// Set the credential status
        /// </summary>
        /// <param name="credentialStatus">Status</param>
        void SetCredentialStatus(CredentialStatus credentialStatus);

        /// <summary>
        /// Refresh the UI
        /// </summary>
        void RefreshUI();    
    }
}
