/*
 * Fills the update list with the applications that can be updated and runs the update steps that
 * their rows ask for: check for an update, download it (with progress, and cancel it), install it,
 * or sign out. The model's status, download, installation and credential events are shown on the
 * row of their application, with the command that comes next.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService;
    using Nokia.CareSuite.Applications.ApplicationLauncher.View;

    /// <summary>
    /// Presenter of the update list.
    /// </summary>
    internal sealed class UpdateListPresenter
    {
        private readonly IApplicationLauncherMainFormView mainView;
        private readonly IUpdateListView view;
        private readonly IApplicationLauncherModel model;
        private List<IApplicationUpdateDisplay> displays = new List<IApplicationUpdateDisplay>();

        public UpdateListPresenter(IApplicationLauncherMainFormView mainView, IUpdateListView view, IApplicationLauncherModel model)
        {
            this.mainView = mainView;
            this.view = view;
            this.model = model;
        }

        public void Initialize()
        {
            this.displays = this.view.Initialize(this.model.ApplicationUpdatesList);
            foreach (IApplicationUpdateDisplay display in this.displays)
            {
                display.SetCredentialStatus(this.model.ReadCredentialStatus(display.ApplicationUpdateInfo.ApplicationInfo, CredentialStatusSources.All));
                display.CommandExecuted += this.HandleDisplayCommandExecuted;
            }

            this.model.UpdateProcessStatusChanged += this.HandleUpdateProcessStatusChanged;
            this.model.PacketDownloadStatusChanged += this.HandlePacketDownloadStatusChanged;
            this.model.InstallationProgressChanged += this.HandleInstallationProgressChanged;
            this.model.InstallationFailed += this.HandleInstallationFailed;
            this.model.CredentialChanged += this.HandleCredentialChanged;
        }

        /// <summary>
        /// The command a row offers after the given status.
        /// </summary>
        private static UpdateCommand NextCommand(UpdateStatus status)
        {
            switch (status)
            {
                case UpdateStatus.OutOfDate:
                    return UpdateCommand.Download;
                case UpdateStatus.DownloadProgress:
                    return UpdateCommand.CancelDownload;
                case UpdateStatus.DownloadCanceled:
                case UpdateStatus.DownloadError:
                    return UpdateCommand.ResumeDownload;
                case UpdateStatus.DownloadCompleted:
                case UpdateStatus.InstallError:
                    return UpdateCommand.Install;
                case UpdateStatus.CheckingForUpdates:
                case UpdateStatus.DownloadCanceling:
                case UpdateStatus.InstallProgress:
                case UpdateStatus.InstallCompleted:
                    return UpdateCommand.None;
                default:
                    return UpdateCommand.CheckForUpdates;
            }
        }

        private IApplicationUpdateDisplay FindDisplay(int applicationId)
        {
            return this.displays.FirstOrDefault(d => d.ApplicationUpdateInfo.ApplicationId == applicationId);
        }

        private void HandleDisplayCommandExecuted(object sender, UpdateCommandEventArgs e)
        {
            var display = (IApplicationUpdateDisplay)sender;
            ApplicationUpdateInfo updateInfo = display.ApplicationUpdateInfo;
            switch (e.UpdateCommand)
            {
                case UpdateCommand.CheckForUpdates:
                    updateInfo.UpdateStatus = UpdateStatus.CheckingForUpdates;
                    display.SetUpdateStatus(UpdateStatus.CheckingForUpdates);
                    this.model.CheckForUpdates(updateInfo);
                    break;

                case UpdateCommand.Download:
                case UpdateCommand.ResumeDownload:
                    this.model.DownloadUpdate(updateInfo);
                    break;

                case UpdateCommand.CancelDownload:
                    this.model.CancelDownloadUpdate(updateInfo);
                    break;

                case UpdateCommand.Install:
                    updateInfo.UpdateStatus = UpdateStatus.InstallProgress;
                    display.SetUpdateStatus(UpdateStatus.InstallProgress);
                    this.model.InstallUpdate(updateInfo);
                    break;

                case UpdateCommand.SignOut:
                    this.model.InvalidateCredentials(updateInfo.ApplicationInfo);
                    break;
            }
        }

        private void HandleUpdateProcessStatusChanged(object sender, UpdateProcessEventArgs e)
        {
            IApplicationUpdateDisplay display = this.FindDisplay(e.ApplicationId);
            if (display == null)
            {
                return;
            }

            display.SetUpdateStatus(e.Status, NextCommand(e.Status), 0, null, e.Error);
        }

        private void HandlePacketDownloadStatusChanged(object sender, PacketDownloadEventArgs e)
        {
            IApplicationUpdateDisplay display = this.FindDisplay(e.ApplicationId);
            if (display == null)
            {
                return;
            }

            UpdateStatus status;
            string message = null;
            if (e.Error)
            {
                status = UpdateStatus.DownloadError;
                message = e.Exception == null ? null : e.Exception.Message;
            }
            else if (e.Finished)
            {
                status = e.Cancelled ? UpdateStatus.DownloadCanceled : UpdateStatus.DownloadCompleted;
            }
            else if (display.ApplicationUpdateInfo.UpdateStatus == UpdateStatus.DownloadCanceling)
            {
                return;
            }
            else
            {
                status = UpdateStatus.DownloadProgress;
            }

            display.ApplicationUpdateInfo.UpdateStatus = status;
            display.SetUpdateStatus(status, NextCommand(status), e.ProgressPercentage, message, e.Exception);
        }

        private void HandleInstallationProgressChanged(object sender, InstallationProgressEventArgs e)
        {
            IApplicationUpdateDisplay display = this.FindDisplay(e.ApplicationId);
            if (display == null)
            {
                return;
            }

            UpdateStatus status = e.Finished ? UpdateStatus.InstallCompleted : UpdateStatus.InstallProgress;
            display.ApplicationUpdateInfo.UpdateStatus = status;
            display.SetUpdateStatus(status, NextCommand(status), e.ProgressPercentage, string.IsNullOrEmpty(e.Message) ? null : e.Message);
            if (e.Finished)
            {
                display.RefreshUI();
            }
        }

        private void HandleInstallationFailed(object sender, InstallationFailedEventArgs e)
        {
            IApplicationUpdateDisplay display = this.FindDisplay(e.ApplicationId);
            if (display == null)
            {
                return;
            }

            display.ApplicationUpdateInfo.UpdateStatus = UpdateStatus.InstallError;
            display.SetUpdateStatus(UpdateStatus.InstallError, NextCommand(UpdateStatus.InstallError), 100, string.IsNullOrEmpty(e.Message) ? null : e.Message, e.Error);
        }

        private void HandleCredentialChanged(object sender, CredentialsChangedEventArgs e)
        {
            IApplicationUpdateDisplay display = this.FindDisplay(e.ApplicationId);
            if (display != null)
            {
                display.SetCredentialStatus(e.Status);
            }
        }
    }
}
