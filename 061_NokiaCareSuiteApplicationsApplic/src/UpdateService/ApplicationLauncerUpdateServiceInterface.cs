using System;
using System.Collections.ObjectModel;
using Nokia.Api.Credentials;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    /// <summary>
    /// Provides functionality for finding for updates for applications and also for maintaining the update status.
    /// </summary>
    public interface IApplicationUpdateService
    {
        /// <summary>
        /// Event to indicate that the packet download status has changed.
        /// </summary>
        event EventHandler<PacketDownloadEventArgs> PacketDownloadStatusChanged;
        
        /// <summary>
        /// Gets the list of application update inforamtion.
        /// </summary>
        ReadOnlyCollection<ApplicationUpdateInfo> ApplicationUpdateInfos { get;}

        /// <summary>
        /// Method to read the update informations of applications.
        /// </summary>
        /// <param name="applicationSoftwareInfos">Application informations for which the updates need to be read.</param>
        void ReadUpdateInformations(ReadOnlyCollection<ApplicationSoftwareInfo> applicationSoftwareInfos);
        
        /// <summary>
        /// Method to check for available updates of an application.
        /// </summary>
        /// <param name="info">Application information on which updates needs to checked for.</param>
        /// <param name="userCredential">Current user credentials to be used.</param>
        void CheckForUpdates(ApplicationUpdateInfo info, UserCredential userCredential);

        /// <summary>
        /// Method to download an update package.
        /// </summary>
        /// <param name="applicationUpdateInfo">Update information of the package which has to be downlaoded</param>
        /// <param name="userCredential">Current user credetenials to be used.</param>
        void DownloadInstallationPacket(ApplicationUpdateInfo applicationUpdateInfo, UserCredential userCredential);

        /// <summary>
        /// Method to indicate to cancel the Downloaded package.
        /// </summary>
        /// <param name="applicationId">Id of the Updated package.</param>
        void CancelDownloadInstallationPacket(int applicationId);

        /// <summary>
        /// Method to delete the temporary directory.
        /// </summary>
        /// <param name="applicationUpdateInfo">Update info contining the directory path.</param>
        void DeleteTempDirectory(ApplicationUpdateInfo applicationUpdateInfo);
    }    

    /// <summary>
    /// Indicates the installation progress type.
    /// </summary>
    public enum InstallationProgressType
    {
        /// <summary>
        /// Info is zero, so an unset progress type reads as Info.
        /// </summary>
        Info = 0,
        /// <summary>
        /// Warning marks progress messages that need the user's attention without failing the
        /// install.
        /// </summary>
        Warning = 1
    }
}
