using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    /// <summary>
    /// Provides functionality needed to start, stop Care Suite Pro applications.
    /// </summary>
    public interface IApplicationLauncherModel : IDisposable
    {
        /// <summary>
        /// Event indicating that the update process status has changed.
        /// </summary>
        event EventHandler<UpdateProcessEventArgs> UpdateProcessStatusChanged;
        /// <summary>
        ///  Event indicating that a package is downloaded.
        /// </summary>
        event EventHandler<UpdateService.PacketDownloadEventArgs> PacketDownloadStatusChanged;
        /// <summary>
        ///  Event indicating the installation status.
        /// </summary>
        event EventHandler<UpdateService.InstallationProgressEventArgs> InstallationProgressChanged;
        /// <summary>
        /// Event indicating that the installation failed.
        /// </summary>
        event EventHandler<UpdateService.InstallationFailedEventArgs> InstallationFailed;
        /// <summary>
        /// Event indicating that the credential has changed.
        /// </summary>
        event EventHandler<CredentialsChangedEventArgs> CredentialChanged;
        /// <summary>
        /// Event indicating that an error has occurred.
        /// </summary>
        event EventHandler<ModelErrorEventArgs> ModelErrorOccurred;

        /// <summary>
        /// List of application infos.
        /// </summary>
        ReadOnlyCollection<ApplicationSoftwareInfo> ApplicationInfoList { get; }
        /// <summary>
        /// List of all application updates.
        /// </summary>
        ReadOnlyCollection<ApplicationUpdateInfo> ApplicationUpdatesList { get; }

        /// <summary>
        /// Method to run an application.
        /// </summary>
        /// <param name="applicationInfo">Info related to the application to be run.</param>
        void RunApplication(ApplicationSoftwareInfo applicationInfo);
        /// <summary>
        /// Method to check application updates.
        /// </summary>
        /// <param name="updateInfo">Update info related to the application to be updated.</param>
        void CheckForUpdates(ApplicationUpdateInfo updateInfo);
        /// <summary>
        /// Method to indicate the application update download.
        /// </summary>
        void DownloadUpdate(ApplicationUpdateInfo updateInfo);
        /// <summary>
        /// Method to cancel the download update of an application.
        /// </summary>
        void CancelDownloadUpdate(ApplicationUpdateInfo updateInfo);
        /// <summary>
        /// Method to install an application update.
        /// </summary>
        void InstallUpdate(ApplicationUpdateInfo updateInfo);
        /// <summary>
        /// Method to invalidate the credentials of an application.
        /// </summary>
        /// <param name="applicationInfo">Info containing the credentials to be invalidated.</param>
        void InvalidateCredentials(ApplicationSoftwareInfo applicationInfo);
        /// <summary>
        /// Method to close an application.
        /// </summary>
        void CloseApplication();
        /// <summary>
        /// Method to read the credential status of an application.
        /// </summary>
        /// <param name="sources">Sources for the credential status.</param>
        /// <param name="applicationInfo">Info containing the credential whose status-must be read.</param>
        /// <returns>CredentialStatus.</returns>
        CredentialStatus ReadCredentialStatus(ApplicationSoftwareInfo applicationInfo, CredentialStatusSources sources);
    }

    /// <summary>
    /// Specifies the various update commands
    /// </summary>
    public enum UpdateCommand
    {
        /// <summary>
        /// Indicates no operation required
        /// </summary>
        None,
        /// <summary>
        /// To check for updation
        /// </summary>
        CheckForUpdates,
        /// <summary>
        /// Downloading an update
        /// </summary>
        Download,        
        /// <summary>
        /// To cancel the update when download is in progress
        /// </summary>
        CancelDownload,        
        /// <summary>
        /// To resume download of an update
        /// </summary>
        ResumeDownload,
        /// <summary>
        /// Installing the downloaded update
        /// </summary>
        Install,
        /// <summary>
        /// To signout from current session
        /// </summary>
        SignOut
    }

    /// <summary>
    /// Indicates the various combinations of update status
    /// </summary>
    public enum UpdateStatus
    {
        /// <summary>
        /// Status values are declared in no particular order of progress, so compare them by name
        /// rather than by numeric value or range.
        /// </summary>
        NotStarted,
        /// <summary>
        /// Set while a check for updates is running; the check itself ends in UpToDate, OutOfDate,
        /// NotAvailable or CheckForUpdatesError.
        /// </summary>
        CheckingForUpdates,
        DownloadProgress,
        /// <summary>
        /// Download failures and install failures have separate values so a caller can tell which
        /// step to retry.
        /// </summary>
        DownloadError,
        DownloadCompleted,
        /// <summary>
        /// DownloadCanceling is the interim state between a cancel request and the DownloadCanceled
        /// confirmation.
        /// </summary>
        DownloadCanceling,
        DownloadCanceled,
        InstallProgress,
        InstallCompleted,
        InstallError,
        /// <summary>
        /// UpToDate, OutOfDate and NotAvailable are the possible outcomes of a completed update
        /// check.
        /// </summary>
        UpToDate,
        OutOfDate,
        NotAvailable,
        /// <summary>
        /// Failures of the check step are kept apart from DownloadError and InstallError.
        /// </summary>
        CheckForUpdatesError
    }

}
