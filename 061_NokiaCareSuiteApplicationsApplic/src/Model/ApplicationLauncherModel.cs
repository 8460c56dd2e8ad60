extern alias Diagnostics;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
    using Nokia.CareSuite.Applications.ApplicationLauncher.InfoService;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
    using Nokia.CareSuite.Applications.ApplicationLauncher.SignIn;
    using Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService;

    /// <summary>
    /// Class for Application Launcher Model.
    /// </summary>
    public sealed class ApplicationLauncherModel : IApplicationLauncherModel, IDisposable
    {
        /// <summary>
        /// Stores the User Configuration group File Name.
        /// </summary>
        private const string UserConfigurationGroupFileName = "usergroupsconfiguration.cfg";

        /// <summary>
        /// Stores the Application Info Service.
        /// </summary>
        private readonly IApplicationInfoService applicationInfoService;

        /// <summary>
        /// Stores the Application Update Service.
        /// </summary>
        private readonly IApplicationUpdateService applicationUpdateService;

        /// <summary>
        /// Stores the Sign In Adapter.
        /// </summary>
        private readonly ISignInAdapter signInAdapter;

        /// <summary>
        /// The credential store.
        /// </summary>
        private ICredentialStore credentialStore;

        /// <summary>
        /// The system helper.
        /// </summary>
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationLauncherModel"/> class.
        /// </summary>
        /// <param name="applicationInfoService">
        /// The application info service.
        /// </param>
        /// <param name="applicationUpdateService">
        /// The application update service.
        /// </param>
        /// <param name="signInAdapter">
        /// The sign in adapter.
        /// </param>
        public ApplicationLauncherModel(
            IApplicationInfoService applicationInfoService,
            IApplicationUpdateService applicationUpdateService,
            ISignInAdapter signInAdapter)
        {
            this.applicationInfoService = applicationInfoService;
            this.applicationUpdateService = applicationUpdateService;
            this.signInAdapter = signInAdapter;
            this.credentialStore = new CredentialStore();
            this.systemHelper = new SystemHelper();
            // The model lives as long as the update service and never unsubscribes, so download
            // status from the service is always relayed through this instance.
            this.applicationUpdateService.PacketDownloadStatusChanged += this.HandleUpdateServicePacketDownloadStatusChanged;
        }

        /// <summary>
        /// Occurs when a model error has happened.
        /// </summary>
        public event EventHandler<ModelErrorEventArgs> ModelErrorOccurred;

        /// <summary>
        /// Occurs when ApplicationLauncherModel Update Process Status Changed.
        /// </summary>
        public event EventHandler<UpdateProcessEventArgs> UpdateProcessStatusChanged;

        /// <summary>Occurs when ApplicationLauncherModel Credential Changed.</summary>
        public event EventHandler<CredentialsChangedEventArgs> CredentialChanged;

        /// <summary>
        /// Occurs when ApplicationLauncherModel Installation Packet Download Status Changed.
        /// </summary>
        public event EventHandler<PacketDownloadEventArgs> PacketDownloadStatusChanged;

        /// <summary>
        /// Occurs when Installation Progress is changed.
        /// </summary>
        public event EventHandler<InstallationProgressEventArgs> InstallationProgressChanged;

        /// <summary>
        /// Occurs when Installation Failed.
        /// </summary>
        public event EventHandler<InstallationFailedEventArgs> InstallationFailed;

        /// <summary>
        /// Gets the Application Info List which stores the information about
        /// the applications, which are installed.
        /// </summary>
        public ReadOnlyCollection<ApplicationSoftwareInfo> ApplicationInfoList
        {
            get { return this.applicationInfoService.Applications; }
        }

        /// <summary>
        /// Gets the Application Update Info List which stores the information
        /// about the applications which have software updates available and the status.
        /// </summary>
        public ReadOnlyCollection<ApplicationUpdateInfo> ApplicationUpdatesList
        {
            get { return this.applicationUpdateService.ApplicationUpdateInfos; }
        }           
      
        /// <summary>
        /// Run Application method.
        /// </summary>
        /// <param name="applicationInfo">
        /// Application software information.
        /// </param>
        public void RunApplication(ApplicationSoftwareInfo applicationInfo)
        {
            try
            {
                // Check whether application shortcut file exists or not.
                if (!applicationInfo.IsShortcutValid)
                {
                    string errorMessage = string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.InvalidShortCutError,
                        applicationInfo.FriendlyName);
                    Diagnostics::Nokia.CareSuite.Diagnostics.Tracer<ApplicationLauncherModel>.WriteInformation("LaunchApplication error: " + errorMessage);

                    // Raise model error
                    this.OnModelErrorOccurred(new ModelErrorEventArgs(errorMessage, null));
                    return;
                }

                // Start the Application process
                this.systemHelper.StartProcess(applicationInfo.Shortcut);
            }
            catch (Exception ex)
            {
                Diagnostics::Nokia.CareSuite.Diagnostics.Tracer<ApplicationLauncherModel>.WriteError(ex, "An error has occurred while running application " + applicationInfo.FriendlyName + ".");

                // Raise model error
                OnModelErrorOccurred(
                    new ModelErrorEventArgs(
                        string.Format(
                            Resources.ModelErrorEventArgs_ErrorMessageFormat_ErrorRunningApplication,
                            applicationInfo.FriendlyName,
                            ex.Message),
                        null));
            }
        }

        /// <summary>
        /// Check for Updates method.
        /// </summary>
        /// <param name="updateInfo">Application update status information.</param>
        public void CheckForUpdates(ApplicationUpdateInfo updateInfo)
        {
            // Passing false keeps the work-offline choice off the sign-in prompt. If no credential
            // is stored, this call can show the sign-in on the caller's thread, before any work is
            // queued.
            UserCredential userCrerential = this.GetCredentialForUpdateProcess(updateInfo.ApplicationInfo,false);

            // A credential without a server configuration cannot reach an update server, so it is
            // treated the same as no credential and the update is reported as not available.
            if (userCrerential != null && userCrerential.ServerConfiguration != null)
            {
                // The delete and the check run in one work item, so the check starts only after
                // the temp directory is gone.
                this.systemHelper.QueueUserWorkItem(
                    param =>
                        {
                            // Any failure in the check is captured and reported through the status
                            // event rather than rethrown. An exception on a pool thread would end
                            // the process.
                            // Delete temp file from previous iteration
                            this.applicationUpdateService.DeleteTempDirectory(updateInfo);

                            Exception calledException = null;
                            try
                            {
                                this.applicationUpdateService.CheckForUpdates(updateInfo, userCrerential);
                            }
                            catch (Exception ex)
                            {
                                calledException = ex;
                            }

                            // This is raised from the pool thread, so subscribers that touch the
                            // user interface have to marshal back to it themselves.
                            this.OnUpdateProcessStatusChanged(
                           new UpdateProcessEventArgs(updateInfo.ApplicationId, updateInfo.UpdateStatus, calledException));
                        },
                    null);
            }
            else
            {
                updateInfo.UpdateStatus = UpdateStatus.NotAvailable;
                this.OnUpdateProcessStatusChanged(new UpdateProcessEventArgs(updateInfo.ApplicationId, updateInfo.UpdateStatus, null));
            }
        }

        /// <summary>
        /// Start download Update method.
        /// </summary>
        /// <param name="updateInfo">Application update status information.</param>
        public void DownloadUpdate(ApplicationUpdateInfo updateInfo)
        {
            // This uses the same credential rules as CheckForUpdates: a missing credential or
            // server configuration marks the update as not available, and nothing is queued.
            UserCredential userCrerential = this.GetCredentialForUpdateProcess(updateInfo.ApplicationInfo, false);
            if (userCrerential != null && userCrerential.ServerConfiguration != null)
            {
                this.systemHelper.QueueUserWorkItem(
                    param =>
                    {
                        // Update Status
                        updateInfo.UpdateStatus = UpdateStatus.DownloadProgress;
                        // The status is set to DownloadProgress and announced before the download
                        // call, so the user interface shows progress while the call blocks.
                        this.OnUpdateProcessStatusChanged(new UpdateProcessEventArgs(updateInfo.ApplicationId, updateInfo.UpdateStatus, null));
                        // Exceptions here are not caught inside the work item.
                        this.applicationUpdateService.DownloadInstallationPacket(updateInfo, userCrerential);
                    },
                    null);
            }
            else
            {
                updateInfo.UpdateStatus = UpdateStatus.NotAvailable;
                this.OnUpdateProcessStatusChanged(new UpdateProcessEventArgs(updateInfo.ApplicationId, updateInfo.UpdateStatus, null));
            }
        }

        /// <summary>
        /// Cancel download of the specified update.
        /// </summary>
        /// <param name="updateInfo">
        /// Update information.
        /// </param>
        public void CancelDownloadUpdate(ApplicationUpdateInfo updateInfo)
        {
            // Cancelling is queued so the caller's thread does not wait on the update service.
            this.systemHelper.QueueUserWorkItem(this.CancelDownloadUpdateAsync, updateInfo);
        }

        /// <summary>
        /// Start installation of the downloaded update.
        /// </summary>
        /// <param name="updateInfo">
        /// Update information.
        /// </param>
        public void InstallUpdate(ApplicationUpdateInfo updateInfo)
        {
            // This goes straight to ThreadPool rather than through systemHelper like the other
            // work items.
            ThreadPool.QueueUserWorkItem(
                param =>
                    {
                        // Cache the values locally, because they might be
                        // deleted when the update list is refreshed.
                        int applicationId = updateInfo.ApplicationId;
                        // The AppKey getter can read the file version from disk the first time it
                        // is used.
                        string applicationAppKey = updateInfo.ApplicationInfo.AppKey;

                        // The thread name makes the installer thread identifiable in traces by
                        // application id, for example "StartInstallationThread_12".
                        if (Thread.CurrentThread.Name == null)
                        {
                            Thread.CurrentThread.Name = string.Format(
                                CultureInfo.InvariantCulture, 
                                "StartInstallationThread_{0}", 
                                updateInfo.ApplicationId);
                        }

                        // Check whether application is running or not
                        if (this.systemHelper.ApplicationIsRunning(updateInfo.ProcessName))
                        {
                            // If its running, raise error and return
                            string installationCannotBeContinued =
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    "Installation cannot be continued.\nPlease close '{0}' and try again.",
                                    updateInfo.ApplicationName);

                            // Resetting Downloading progress
                            this.OnUpdateProcessStatusChanged(
                                new UpdateProcessEventArgs(updateInfo.ApplicationId, UpdateStatus.DownloadCompleted, null));
                            // The status is reset to DownloadCompleted before the error is raised,
                            // so the downloaded packet can be installed again once the tool is
                            // closed.
                            this.OnModelErrorOccurred(new ModelErrorEventArgs(installationCannotBeContinued, null));
                            return;
                        }

                        // A new installer is created for each call, and its events are relayed
                        // through this model.
                        var updateInstaller = new UpdateInstaller(applicationId, applicationAppKey, this.systemHelper);
                        updateInstaller.InstallationProgress += this.HandleInstallationProgress;
                        updateInstaller.InstallationFailed += this.HandleInstallationFailed;

                        try
                        {
                            updateInstaller.InstallPacket(updateInfo);
                        }
                        finally
                        {
                            // The handlers are unsubscribed in finally so the installer cannot
                            // keep this model's handlers attached after InstallPacket throws.
                            updateInstaller.InstallationProgress -= this.HandleInstallationProgress;
                            updateInstaller.InstallationFailed -= this.HandleInstallationFailed;
                        }
                    }, 
                null);
        }

        /// <summary>
        /// Invalidates the credentials.
        /// </summary>
        /// <param name="applicationInfo">
        /// The application information.
        /// </param>
        public void InvalidateCredentials(ApplicationSoftwareInfo applicationInfo)
        {
            // remove the credentials, update status
            applicationInfo.UserCredential = null;
            // Both the in-memory credential and the stored one are cleared, so neither lookup path
            // finds a credential afterwards.
            this.credentialStore.InvalidateCredentials(applicationInfo.ApplicationUniqueId);

            // notify the controller about the change
            var applicationId = this.systemHelper.ConvertValue<int>(applicationInfo.ApplicationId);
            var applicationName = applicationInfo.AppKey;
            // Any download in progress for this application is cancelled because it was using the
            // credential that was just invalidated.
            this.applicationUpdateService.CancelDownloadInstallationPacket(applicationId);
            this.OnCredentialChanged(new CredentialsChangedEventArgs(applicationId, applicationName, CredentialStatus.Invalidated));
        }

        /// <summary>
        /// Close Application method.
        /// </summary>
        public void CloseApplication()
        {
            this.systemHelper.CloseApplication();
        }

        /// <summary>
        /// Reads the credential status.
        /// </summary>
        /// <param name="applicationInfo">
        /// The application information.
        /// </param>
        /// <param name="sources">
        /// Restricts the provider of the information.
        /// </param>
        /// <returns>
        /// Whether the credentials are stored.
        /// </returns>
        public CredentialStatus ReadCredentialStatus(ApplicationSoftwareInfo applicationInfo, CredentialStatusSources sources)
        {
            UserCredential credentials = null;

            // Applications without a unique id have no stored credential, so only the in-memory
            // one is read, and only when UpdateCredential is among the sources. If the requested
            // source does not match the kind of application, credentials stays null and the status
            // is Invalidated.
            if (string.IsNullOrEmpty(applicationInfo.ApplicationUniqueId) && (sources & CredentialStatusSources.UpdateCredential) != 0)
            {
                credentials = applicationInfo.UserCredential;
            }
            else if (!string.IsNullOrEmpty(applicationInfo.ApplicationUniqueId) && (sources & CredentialStatusSources.LaunchCredential) != 0)
            {
                credentials = this.credentialStore.ReadCredentials(applicationInfo.ApplicationUniqueId);
            }

            // for LaunchCredential, even if a credential entry exists and contains ServerConfiguration,
            // if WorkOffline flag is set, then the status is Invalidated
            // since only ApplicationName is used to restore the credentials from the ~/.fire folder
            if (credentials == null || credentials.WorkOffline)
            {
                // A null credential or a WorkOffline credential both count as Invalidated.
                return CredentialStatus.Invalidated;
            }

            return CredentialStatus.Saved;
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "credentialStore.", Justification = "Object is disposed here instead of in Dispose(bool disposing) to allow main application to dispose this object. ")]
        public void Dispose()
        {
            // A second Dispose call is a no-op because the field is set to null after the first
            // call. Credential methods called after Dispose will dereference null.
            if (this.credentialStore == null)
            {
                return;
            }

            this.credentialStore.Dispose();
            this.credentialStore = null;
        }

        /// <summary>
        /// Gets the credential to be used for the update process.
        /// </summary>
        /// <param name="applicationInfo">
        /// The application Info.
        /// </param>
        /// <param name="showWorkOffline">
        /// The show work offline.
        /// </param>
        /// <returns>
        /// The <see cref="UserCredential"/>.
        /// </returns>
        private UserCredential GetCredentialForUpdateProcess(
            ApplicationSoftwareInfo applicationInfo,
            bool showWorkOffline)
        {
            UserCredential userCredentials = null;

            // The lookup order matches ReadCredentialStatus: the in-memory credential when there
            // is no unique id, otherwise the credential store.
            if (string.IsNullOrEmpty(applicationInfo.ApplicationUniqueId))
            {
                userCredentials = applicationInfo.UserCredential;
            }
            else
            {
                userCredentials = this.credentialStore.ReadCredentials(applicationInfo.ApplicationUniqueId);
            }

            // if credentials exist but the NCO server loop has been changed and no longer reachable
            // invalidate the credential for this application
            if (userCredentials != null && userCredentials.WorkOffline)
            {
                // A WorkOffline credential cannot be used for updates, so it is cleared from the
                // store and the controller is notified before the user is asked to sign in again.
                this.InvalidateCredentials(applicationInfo); 
                userCredentials = null;
            }
                       
            if (userCredentials == null
                && this.CallSignIn(applicationInfo, showWorkOffline))
            {
                // The credential comes from the adapter, which CallSignIn has just filled.
                userCredentials = this.signInAdapter.UserCredential;
            }

            return userCredentials;
        }

        /// <summary>
        /// The call sign in.
        /// </summary>
        /// <param name="application">
        /// The application.
        /// </param>
        /// <param name="showWorkOffline">
        /// The show work offline.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool CallSignIn(ApplicationSoftwareInfo application, bool showWorkOffline)
        {
            try
            {
                // Without the configuration group file next to the application's assembly, the
                // sign-in cannot be shown, so false means no credential.
                var userConfigurationGroupFile = this.GetUserConfigurationGroupFile(application);
                if (string.IsNullOrWhiteSpace(userConfigurationGroupFile)
                    || !this.systemHelper.FileExists(userConfigurationGroupFile))
                {
                    return false;
                }

                if (this.signInAdapter.SignInRequest(userConfigurationGroupFile, showWorkOffline))
                {
                    // If a credential store exists, update the credential
                    if (!string.IsNullOrEmpty(application.ApplicationUniqueId))
                    {
                        // The credential is stored only for applications that have a unique id.
                        // Others keep it only in memory, on the application object.
                        this.credentialStore.WriteCredentials(
                            application.ApplicationUniqueId, 
                            this.signInAdapter.UserCredential);

                        // Notify the controller to update the status
                        if (!this.signInAdapter.UserCredential.WorkOffline)
                        {
                            var applicationId = this.systemHelper.ConvertValue<int>(application.ApplicationId);
                            var applicationName = application.AppKey;
                            this.OnCredentialChanged(
                                new CredentialsChangedEventArgs(applicationId, applicationName, CredentialStatus.Saved));
                        }
                    }

                    application.UserCredential = this.signInAdapter.UserCredential;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Sign-in failures are only traced and turn into a false result, which callers
                // treat as "not available".
                Diagnostics::Nokia.CareSuite.Diagnostics.Tracer<ApplicationLauncherModel>.WriteInformation("LaunchApplication" + ex);
            }

            return false;
        }

        /// <summary>
        /// Cancel download of the specified update asynchronously.
        /// </summary>
        /// <param name="state">The update information.</param>
        private void CancelDownloadUpdateAsync(object state)
        {
            var updateInfo = (ApplicationUpdateInfo)state;
            // DownloadCanceling is announced before the cancel request, so the user interface
            // reflects it even while the service is still stopping.
            updateInfo.UpdateStatus = UpdateStatus.DownloadCanceling;
            this.OnUpdateProcessStatusChanged(new UpdateProcessEventArgs(updateInfo.ApplicationId, updateInfo.UpdateStatus, null)); 
            this.applicationUpdateService.CancelDownloadInstallationPacket(updateInfo.ApplicationId);
        }      

        /// <summary>
        /// Gets the user configuration group file to be used by the signin control to sign in with the
        /// specified application's NCO Server.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>The user configuration group file</returns>
        private string GetUserConfigurationGroupFile(ApplicationSoftwareInfo application)
        {
            // LoadFile loads the assembly into the launcher's process only to find its folder.
            // Loading can throw; CallSignIn catches that.
            var assembly = Assembly.LoadFile(application.TargetAssemblyFile);
            var codebase = new Uri(assembly.CodeBase, UriKind.Absolute);
            var appFolder = Path.GetDirectoryName(codebase.LocalPath);
            if (string.IsNullOrWhiteSpace(appFolder))
            {
                return string.Empty;
            }

            return Path.Combine(appFolder, UserConfigurationGroupFileName);
        }

        /// <summary>
        /// Handles the event PacketDownloadStatusChanged of the updateService object.
        /// This method is a redirection of the event triggered by the Update Service that has finished the
        /// packet download tasks.
        /// </summary>
        /// <param name="sender">
        /// The event trigger, the Update Service.
        /// </param>
        /// <param name="e">
        /// Contains information about the downloaded packet.
        /// </param>
        private void HandleUpdateServicePacketDownloadStatusChanged(object sender, PacketDownloadEventArgs e)
        {
            this.OnPacketDownloadStatusChanged(e);
        }

        /// <summary>
        /// Handles the event InstallationProgressChanged of the updateInstaller object.
        /// </summary>
        /// <param name="sender">
        /// The event trigger, the updateInstaller object.
        /// </param>
        /// <param name="e">
        /// Contains information about the progress of the installation.
        /// </param>
        private void HandleInstallationProgress(object sender, InstallationProgressEventArgs e)
        {
            this.OnInstallationProgressChanged(e);
        }

        /// <summary>
        /// Handles the event InstallationFailed of the updateInstaller object.
        /// </summary>
        /// <param name="sender">
        /// The event trigger, the updateInstaller object.
        /// </param>
        /// <param name="e">
        /// Contains information about the installation fail reason.
        /// </param>
        private void HandleInstallationFailed(object sender, InstallationFailedEventArgs e)
        {
            this.OnInstallationFailed(e);
        }

        /// <summary>
        /// Raises the ModelErrorOccurred event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="ModelErrorEventArgs"/> instance containing the event data.
        /// </param>
        private void OnModelErrorOccurred(ModelErrorEventArgs args)
        {
            EventHandler<ModelErrorEventArgs> modelErrorOccurred = ModelErrorOccurred;
            if (modelErrorOccurred != null)
            {
                modelErrorOccurred(this, args);
            }
        }

        /// <summary>
        /// Raises the UpdateProcessStatusChanged event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="UpdateProcessEventArgs"/> instance containing the event data.
        /// </param>
        private void OnUpdateProcessStatusChanged(UpdateProcessEventArgs args)
        {
            EventHandler<UpdateProcessEventArgs> updateProcessStatusChanged = UpdateProcessStatusChanged;
            if (updateProcessStatusChanged != null)
            {
                updateProcessStatusChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the CredentialChanged event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="CredentialsChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnCredentialChanged(CredentialsChangedEventArgs args)
        {
            EventHandler<CredentialsChangedEventArgs> credentialChanged = this.CredentialChanged;
            if (credentialChanged != null)
            {
                credentialChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the PacketDownloadStatusChanged event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="PacketDownloadEventArgs"/> instance containing the event data with the
        /// packet information to which the packet download status has changed.
        /// </param>
        private void OnPacketDownloadStatusChanged(PacketDownloadEventArgs args)
        {
            var packetDownloadStatusChanged = this.PacketDownloadStatusChanged;
            if (packetDownloadStatusChanged != null)
            {
                packetDownloadStatusChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the InstallationProgressChanged event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="InstallationProgressEventArgs"/> instance containing the event data with the
        /// progress of the installation.
        /// </param>
        private void OnInstallationProgressChanged(InstallationProgressEventArgs args)
        {
            var installationProgress = this.InstallationProgressChanged;
            if (installationProgress != null)
            {
                installationProgress(this, args);
            }
        }

        /// <summary>
        /// Raises the InstallationFailed event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="InstallationFailedEventArgs"/> instance containing the event data with
        /// the error occurred.
        /// </param>
        private void OnInstallationFailed(InstallationFailedEventArgs args)
        {
            var installationFailed = this.InstallationFailed;
            if (installationFailed != null)
            {
                installationFailed(this, args);
            }
        }
    }
}
