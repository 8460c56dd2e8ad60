/*
 * Finds, downloads and cleans up application updates from a remote installation-packet repository.
 * ReadUpdateInformations builds the tracked list from installed applications. CheckForUpdates then
 * asks the server for the latest packet and sets an update status. DownloadInstallationPacket runs
 * one UpdateDownloader per application id and relays its progress through
 * PacketDownloadStatusChanged. Active downloaders are kept in a dictionary keyed by application
 * id, so CancelDownloadInstallationPacket can reach a download that is blocking another thread.
 * Both server calls build their access properties from the user credential and the selected proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using Nokia.Api.Credentials;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
using Nokia.CareSuite.Diagnostics;
using Nokia.Enterprise;
using Nokia.Enterprise.Repository;
using Nokia.Enterprise.Repository.InstallationPackets;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    public class ApplicationUpdateService : IApplicationUpdateService
    {
        /// <summary>
        /// The helper is created here rather than injected, and is shared with every downloader
        /// this service creates, so both resolve the same temporary directory for an application
        /// id.
        /// </summary>
        private readonly ISystemHelper systemHelper;
        private readonly IProxyHelper proxyHelper;
        private readonly object updateInfosLock = new object();
        private readonly List<ApplicationUpdateInfo> updateInfos;
        /// <summary>
        /// Holds only downloads that are in progress: an entry is added just before a download
        /// starts and removed in its finally block. Access is guarded by locking the dictionary
        /// itself.
        /// </summary>
        private readonly Dictionary<int, UpdateDownloader> downloaders;

        public ApplicationUpdateService(IProxyHelper proxyHelper)
        {
            this.proxyHelper = proxyHelper;
            systemHelper = new SystemHelper();
            updateInfos = new List<ApplicationUpdateInfo>();
            downloaders = new Dictionary<int, UpdateDownloader>();
        }

        public event EventHandler<PacketDownloadEventArgs> PacketDownloadStatusChanged;

        public ReadOnlyCollection<ApplicationUpdateInfo> ApplicationUpdateInfos
        {
            get
            {
                lock (updateInfosLock)
                {
                    return updateInfos.AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Adds one entry with no installation packet for each application that has a positive
        /// numeric id and is not already tracked. For example, ids "12", "12", "abc" and "-3" add
        /// one entry for "12". "abc" fails to parse and is left at 0, and "-3" is not positive, so
        /// both are skipped.
        /// </summary>
        public void ReadUpdateInformations(ReadOnlyCollection<ApplicationSoftwareInfo> applicationSoftwareInfos)
        {
            foreach (var info in applicationSoftwareInfos)
            {
                int applicationId;
                int.TryParse(info.ApplicationId, out applicationId);
                if (applicationId <= 0)
                {
                    continue;
                }

                // Duplicates are detected by comparing the id strings, so calling this again with
                // the same applications adds nothing.
                if (updateInfos.Find(i => info.ApplicationId == i.ApplicationInfo.ApplicationId) == null)
                {
                    updateInfos.Add(new ApplicationUpdateInfo(info, null));
                }
            }
        }

        /// <summary>
        /// Checks if there is a new application version available on update server.
        /// Procceses: 
        /// 1) Gets an information about the atest installation packet for the specified <paramref name="applicationInfo"/>.
        /// 2) If <see cref="InstallationPacket"/> is not in null, sets <see cref="InstallationPacket"/> to the <paramref name="info"/>.
        /// If <see cref="InstallationPacket"/> is bigger than actual application version sets <see cref="ApplicationSoftwareInfo"/> to <see cref="UpdateStatus.OutOfDate"/> 
        /// and to <see cref="UpdateStatus.UpToDate"/> otherwise.
        /// 3) If an exception occures sets status to <see cref="UpdateStatus.CheckForUpdatesError"/> and re-throws.
        /// </summary>
        /// <param name="info">
        /// Applcation info, must not be null.
        /// </param>
        /// <param name="userCredential">
        /// Application credential
        /// </param>
        public void CheckForUpdates(ApplicationUpdateInfo info, UserCredential userCredential)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (userCredential == null)
            {
                throw new ArgumentNullException("userCredential");
            }

            // Use user credentials to create server access credentials
            ServerAccessProperties serverAccess = GetServerAccessProperties(info, userCredential);

            bool outOfDate;
            try
            {
                // Find the installation package
                info.InstallationPacket = FindInstallationPacket(info.ApplicationInfo, serverAccess, out outOfDate);
            }
            catch
            {
                // Update the status in case on an error and let the caller handle the exception
                info.UpdateStatus = UpdateStatus.CheckForUpdatesError;
                throw;
            }

            // The checks run in a fixed order. A missing packet gives NotAvailable and overrides
            // the version flag. Otherwise the flag picks OutOfDate or UpToDate.
            if (info.InstallationPacket == null)
            {
                info.UpdateStatus = UpdateStatus.NotAvailable;
                return;
            }

            if (outOfDate)
            {
                info.UpdateStatus = UpdateStatus.OutOfDate;
                return;
            }

            info.UpdateStatus = UpdateStatus.UpToDate;
        }

        /// <summary>
        /// Runs synchronously until the repository download ends. Download failures do not reach
        /// the caller: they are captured and raised as an error event. Only failures before the try
        /// block propagate, such as building the access properties or adding a second downloader
        /// for an id that is already downloading (Dictionary.Add throws on a duplicate key).
        /// </summary>
        public void DownloadInstallationPacket(ApplicationUpdateInfo applicationUpdateInfo, UserCredential userCredential)
        {
            // Create the installation server repository
            InstallationPacketRepository installationPacketRepository
                = new InstallationPacketRepository
                      {
                          AccessProperties = GetServerAccessProperties(applicationUpdateInfo, userCredential)
                      };

            // Create a downloader
            var updateDownloader = new UpdateDownloader(applicationUpdateInfo.ApplicationId, installationPacketRepository, systemHelper);
            // Registered before the download starts, so a cancel request from another thread can
            // find this downloader while DownloadPacket blocks.
            lock (downloaders)
            {
                downloaders.Add(applicationUpdateInfo.ApplicationId, updateDownloader);
            }

            Tracer<ApplicationUpdateService>.WriteInformation("Downloading application update.");

            // Download the installation packages
            updateDownloader.PacketDownloadStatusChanged += HandlePacketDownloadStatusChanged;
            Exception exception = null;
            try
            {
                updateDownloader.DownloadInstallationPacket(applicationUpdateInfo);
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                // Unhooking and removing happen even on failure, so a later download for the same
                // id can be registered and a late cancel request becomes a no-op.
                updateDownloader.PacketDownloadStatusChanged -= HandlePacketDownloadStatusChanged;
                lock (downloaders)
                {
                    downloaders.Remove(applicationUpdateInfo.ApplicationId);
                }
            }

            // The exception is reported through the status event
            // because the download progress is also reported there.
            if (exception != null)
            {
                // Raised after cleanup, so handlers see the downloader already removed. The args
                // carry Error set to true and zero progress.
                OnPacketDownloadStatusChanged(new PacketDownloadEventArgs(applicationUpdateInfo.ApplicationId, exception));
            }
        }

        /// <summary>
        /// Ids with no running download are ignored silently. The downloader is fetched under the
        /// lock, but CancelDownload is called outside it because it only sets a flag.
        /// </summary>
        public void CancelDownloadInstallationPacket(int applicationId)
        {
            UpdateDownloader updateDownloader;
            bool found;
            lock (downloaders)
            {
                found = downloaders.TryGetValue(applicationId, out updateDownloader);
            }
            if (!found)
            {
                return;
            }
            updateDownloader.CancelDownload();
        }

        /// <summary>
        /// Removes the folder the installer was downloaded to. If no folder was recorded, it falls
        /// back to the per-application temporary directory. Only IOException is caught and logged;
        /// any other exception reaches the caller.
        /// </summary>
        public void DeleteTempDirectory(ApplicationUpdateInfo applicationUpdateInfo)
        {
            try
            {
                string tempDirectory = applicationUpdateInfo.InstallationExecutableFolder;
                if (string.IsNullOrWhiteSpace(tempDirectory))
                {
                    tempDirectory = systemHelper
                        .GetTemporaryDirectory(applicationUpdateInfo.ApplicationId.ToString(CultureInfo.InvariantCulture))
                        .FullName;
                }
                if (systemHelper.DirectoryExist(tempDirectory))
                {
                    systemHelper.DeleteDirectory(tempDirectory);
                    Tracer<ApplicationUpdateService>.WriteInformation(String.Format("Temp directory: \"{0}\" removed", tempDirectory));
                }
            }
            catch (IOException ioexception)
            {
                Tracer<ApplicationUpdateService>.WriteWarning(ioexception, "Exception while removing temp directory.");
            }
        }

        /// <summary>
        /// Copies each server configuration field one by one into a new repository
        /// ServerConfiguration. AuthenticationMethod is cast between two enum types, so it keeps
        /// its numeric value.
        /// </summary>
        private ServerAccessProperties GetServerAccessProperties(ApplicationUpdateInfo info, UserCredential userCredential)
        {
            // Copy user credential to application
            // storage credentials. Problem here
            // that the ServerConfiguration class
            // is not a contract class nor is it
            // serializable so can not just Clone
            // Wet it all by hand.
            var serverConfiguration = new ServerConfiguration
                {
                    AuthenticationMethod = (AuthenticationMethod)userCredential.ServerConfiguration.AuthenticationMethod,
                    AuthenticationRequired = userCredential.ServerConfiguration.AuthenticationRequired,
                    AuthenticationUrl = userCredential.ServerConfiguration.AuthenticationUrl,
                    Name = userCredential.ServerConfiguration.Name,
                    RepositoryUrl = userCredential.ServerConfiguration.RepositoryUrl,
                    ServiceBreakNotificationUrl = userCredential.ServerConfiguration.ServiceBreakNotificationUrl
                };

            // The application name and version come from the installed application. Vendor, idle
            // timeout and proxy are the same for every call.
            var serverAccess = new ServerAccessProperties
                {
                    ApplicationName = info.ApplicationInfo.FriendlyName,
                    ApplicationVersion = info.ApplicationInfo.Version,
                    ApplicationVendor = "Nokia",
                    UserName = userCredential.UserName,
                    Password = userCredential.Password,
                    DownloadIdleTimeout = 60000,
                    ServerConfiguration = serverConfiguration,
                    Proxy = proxyHelper.GetWebProxy(proxyHelper.SelectedProxy.Proxy)
                };

            return serverAccess;
        }

        /// <summary>
        /// int.Parse throws on a non-numeric id. CheckForUpdates calls this inside its try block,
        /// so such an id ends as CheckForUpdatesError.
        /// </summary>
        private InstallationPacket FindInstallationPacket(ApplicationSoftwareInfo applicationInfo,
                                                          ServerAccessProperties serverAccess,
                                                          out bool newerVersionAvailable)
        {
                                // Create the repository
                                var installationPacketRepository
                                    = new InstallationPacketRepository { AccessProperties = serverAccess };

             VersionComparisonResult isOlderVersion;

            // Try to find the latest information to be able to detect if installation file is found
            var installationPacket = installationPacketRepository.FindLatestPacket(int.Parse(applicationInfo.ApplicationId),
                                                                                   applicationInfo.Version,
                                                                                   out isOlderVersion);
                        // The flag is true only when the repository reports FirstIsOlder. Every
                        // other comparison result counts as not out of date.
                        newerVersionAvailable = isOlderVersion == VersionComparisonResult.FirstIsOlder;
                        return installationPacket;


        }

        /// <summary>
        /// Re-raises a downloader's event with this service as the sender, so subscribers never see
        /// the internal downloader.
        /// </summary>
        private void HandlePacketDownloadStatusChanged(object sender, PacketDownloadEventArgs e)
        {
            OnPacketDownloadStatusChanged(e);
        }

        private void OnPacketDownloadStatusChanged(PacketDownloadEventArgs args)
        {
            // The handler is read into a local once, so an unsubscribe on another thread between
            // the null check and the call cannot make the invocation fail.
            EventHandler<PacketDownloadEventArgs> handler = PacketDownloadStatusChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
