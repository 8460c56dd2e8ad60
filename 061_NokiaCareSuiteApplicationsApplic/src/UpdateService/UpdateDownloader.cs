/*
 * Downloads one application's installation packet into a temporary directory, using a repository
 * built by the caller. It hooks into repository events to report progress, apply cancellation file
 * by file and mark the result as cancelled. It also watches network availability to choose the
 * failure message. Handlers are attached only while DownloadInstallationPacket runs.
 * CancelDownload is meant to be called from another thread during that call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Net;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
using Nokia.Enterprise.Repository;
using Nokia.Enterprise.Repository.InstallationPackets;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    internal sealed class UpdateDownloader
    {
        private readonly ISystemHelper systemHelper;
        private readonly InstallationPacketRepository installationPacketRepository;
        private readonly int applicationId;
        /// <summary>
        /// Starts as the network state at download start and is only ever set back to false
        /// afterwards. If the network drops once, the failure message reports it as unavailable
        /// even if it comes back.
        /// </summary>
        private bool wasNetworkAvailableDuringDownload;
        /// <summary>
        /// Volatile because CancelDownload writes it from another thread while the download thread
        /// reads it in the repository event handlers.
        /// </summary>
        private volatile bool cancellationRequested;
        /// <summary>
        /// Records that cancellation took effect, either by skipping a file or by the repository
        /// reporting a cancelled file. It is passed as Cancelled in the final completion event.
        /// </summary>
        private volatile bool canceled;

        public UpdateDownloader(int applicationId,
                                InstallationPacketRepository installationPacketRepository,
                                ISystemHelper systemHelper)
        {
            this.applicationId = applicationId;
            this.installationPacketRepository = installationPacketRepository;
            this.systemHelper = systemHelper;
            cancellationRequested = false;
        }

        public event EventHandler<PacketDownloadEventArgs> PacketDownloadStatusChanged;

        /// <summary>
        /// Blocks until DownloadPacket returns. The installer folder and path are recorded only on
        /// success. Every failure is wrapped in PacketDownloadException, and a null packet also
        /// ends up there.
        /// </summary>
        public void DownloadInstallationPacket(ApplicationUpdateInfo applicationUpdateInfo)
        {
            if (applicationUpdateInfo == null)
            {
                throw new ArgumentNullException("applicationUpdateInfo");
            }

            // Clears any earlier request, so only cancel calls made after this point affect this
            // download.
            cancellationRequested = false;

            try
            {
                // get packet
                InstallationPacket packet = applicationUpdateInfo.InstallationPacket;

                wasNetworkAvailableDuringDownload = NetworkStatusChecker.IsNetworkAvailable;
                // create temp dir
                DirectoryInfo tempDir = systemHelper.GetTemporaryDirectory(packet.ApplicationId.ToString(CultureInfo.InvariantCulture));

                // download packet
                NetworkStatusChecker.NetworkAvailableChanged += HandleNetworkAvailableChanged;
                installationPacketRepository.FileDownloadStarted += HandleFileDownloadStarted;
                installationPacketRepository.FileDownloadCompleted += HandleFileDownloadCompleted;
                installationPacketRepository.DownloadProgress += HandleDownloadProgress;
                installationPacketRepository.InstallationPacketDownloadCompleted += HandleInstallationPacketDownloadCompleted;
                // All handlers are attached before this call, so progress, cancellation and
                // network changes are seen for the whole download.
                string installationExecutablePath = installationPacketRepository.DownloadPacket(packet.PacketId, tempDir.FullName);
                applicationUpdateInfo.InstallationExecutableFolder = tempDir.FullName;
                applicationUpdateInfo.InstallationExecutablePath = installationExecutablePath;
            }
            catch (WebException webexception)
            {
                string message = Resources.InstallationPacketDownloadException;
                // For example, if the network was up at start but dropped mid-download, the
                // handler cleared the flag, and the message gets the "not available" suffix
                // instead of "check connection".
                if (!wasNetworkAvailableDuringDownload)
                {
                    message += " " + Resources.InstallationPacketDownload_NetworkConnectionNotAvailable;
                }
                else
                {
                    message += " " + Resources.InstallationPacketDownload_CheckNetworkConnection;
                }
                throw new PacketDownloadException(message, webexception);
            }
            catch (Exception exception)
            {
                string message = Resources.InstallationPacketDownloadException;
                message += " " + Resources.InstallationPacketDownload_CheckNetworkConnection;
                throw new PacketDownloadException(message, exception);
            }
            finally
            {
                // Detached in every case so the repository and the network checker's event stop
                // referencing this downloader after the call.
                NetworkStatusChecker.NetworkAvailableChanged -= HandleNetworkAvailableChanged;
                installationPacketRepository.FileDownloadStarted -= HandleFileDownloadStarted;
                installationPacketRepository.FileDownloadCompleted -= HandleFileDownloadCompleted;
                installationPacketRepository.DownloadProgress -= HandleDownloadProgress;
                installationPacketRepository.InstallationPacketDownloadCompleted -= HandleInstallationPacketDownloadCompleted;
            }
        }

        public void CancelDownload()
        {
            cancellationRequested = true;
        }

        private void HandleNetworkAvailableChanged(object sender, EventArgs e)
        {
            if (!NetworkStatusChecker.IsNetworkAvailable)
            {
                wasNetworkAvailableDuringDownload = false;
            }
        }

        /// <summary>
        /// Handles the file download started event. If cancelation was requested, the file
        /// is skipped and the download is marked as canceled.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Guarded check.")]
        private void HandleFileDownloadStarted(object sender, FileDownloadStartedEventArgs e)
        {
            if (!cancellationRequested)
            {
                return;
            }

            // Each file that starts after a cancel request is skipped rather than aborted midway.
            e.SkipFile = true;
            canceled = true;
        }

        private void HandleFileDownloadCompleted(object sender, FileDownloadCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                canceled = true;
            }
        }

        private void HandleDownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            // Re-read on every progress tick, so a cancel request stops the current file at the
            // next report. Progress is still forwarded with Finished set to false.
            e.Cancel = cancellationRequested;
            OnPacketDownloadStatusChanged(new PacketDownloadEventArgs(applicationId, e.ProgressPercentage, false, false));
        }

        private void HandleInstallationPacketDownloadCompleted(object sender, InstallationPacketDownloadCompletedEventArgs e)
        {
            // Always reports 100 percent and Finished, even for a cancelled download. Subscribers
            // must check Cancelled to tell the two apart.
            OnPacketDownloadStatusChanged(new PacketDownloadEventArgs(applicationId, 100, true, canceled));
        }

        private void OnPacketDownloadStatusChanged(PacketDownloadEventArgs args)
        {
            EventHandler<PacketDownloadEventArgs> handler = PacketDownloadStatusChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
