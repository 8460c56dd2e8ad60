using System;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    /// <summary>
    /// Interface for an application launch display control
    /// </summary>
    public interface IApplicationLaunchDisplay
    {
        /// <summary>
        /// Command executed event
        /// </summary>
        event EventHandler<UpdateCommandEventArgs> CommandExecuted;

        /// <summary>
        /// Gets the ApplicationSoftwareInfo object
        /// </summary>
        /// <value>
        /// The ApplicationSoftwareInfo object
        /// </value>
        ApplicationSoftwareInfo ApplicationInfo { get; }

        /// <summary>
        /// Set the credential status
        /// </summary>
        /// <param name="status">Status</param>
        void SetCredentialStatus(CredentialStatus status);

        /// <summary>
        /// Refresh the UI
        /// </summary>
        void RefreshUI();    
    }
}
