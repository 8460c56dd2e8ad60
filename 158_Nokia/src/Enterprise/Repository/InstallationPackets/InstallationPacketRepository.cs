/*
 * The installation packet repository: finds the latest installation packet of an application and
 * downloads a packet's files, reporting the executable (setup) file among them.
 */
namespace Nokia.Enterprise.Repository.InstallationPackets
{
    using System;
    using System.IO;
    using System.Linq;
    using FiReRepository = Nokia.FiRe.Repository;

    /// <summary>
    /// Provides access to the installation packets of applications.
    /// </summary>
    public sealed class InstallationPacketRepository : Repository
    {
        /// <summary>
        /// Occurs when the download of an installation packet is completed.
        /// </summary>
        public event EventHandler<InstallationPacketDownloadCompletedEventArgs> InstallationPacketDownloadCompleted;

        /// <summary>
        /// Finds the latest installation packet of an application and compares it with the current version.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="currentVersion">The version installed now.</param>
        /// <param name="versionComparisonResult">The current version compared with the latest packet's.</param>
        /// <returns>The latest packet, or null when the application has none.</returns>
        public InstallationPacket FindLatestPacket(int applicationId, string currentVersion, out VersionComparisonResult versionComparisonResult)
        {
            var state = new FindLatestPacketState(this, applicationId, currentVersion, null, null);
            var client = this.CreateClient();
            foreach (long packetId in client.GetInstallPacketList(applicationId))
            {
                var packet = new InstallationPacket(ToServicePacket(client.GetInstallPacket(packetId)));
                if (state.InstallationPacketFound == null ||
                    VersionComparator.Compare(packet.Version, state.InstallationPacketFound.Version) == VersionComparisonResult.FirstIsNewer)
                {
                    state.InstallationPacketFound = packet;
                }
            }

            if (state.InstallationPacketFound != null)
            {
                state.VersionComparisonResult = VersionComparator.Compare(currentVersion, state.InstallationPacketFound.Version);
            }

            versionComparisonResult = state.VersionComparisonResult;
            return state.InstallationPacketFound;
        }

        /// <summary>
        /// Downloads an installation packet.
        /// </summary>
        /// <param name="packetId">The packet id.</param>
        /// <param name="downloadDirectory">The directory to download into.</param>
        /// <returns>The full name of the packet's executable file, or null when it has none.</returns>
        public string DownloadPacket(long packetId, string downloadDirectory)
        {
            return this.EndDownloadPacket(this.BeginDownloadPacket(packetId, downloadDirectory, null, null));
        }

        /// <summary>
        /// Starts downloading an installation packet.
        /// </summary>
        public IAsyncResult BeginDownloadPacket(long packetId, string downloadDirectory, AsyncCallback userCallback, object userStateObject)
        {
            var state = new DownloadPacketState(this, packetId, downloadDirectory, userCallback, userStateObject);
            return this.Start(state, s => this.Download(state));
        }

        /// <summary>
        /// Waits for the download started by <see cref="BeginDownloadPacket"/> and throws its error.
        /// </summary>
        /// <returns>The full name of the packet's executable file, or null when it has none.</returns>
        public string EndDownloadPacket(IAsyncResult asyncResult)
        {
            return End<DownloadPacketState>(asyncResult).ExecutableFileFullName;
        }

        private static InstallPacket ToServicePacket(FiReRepository.InstallPacket packet)
        {
            return new InstallPacket
            {
                installPacketID = packet.InstallPacketId,
                applicationID = packet.ApplicationId,
                version = packet.Version,
                description = packet.Description,
                files = packet.Files.Select(f => new Nokia.Enterprise.Repository.File
                {
                    fileName = f.FileName,
                    relativePath = f.RelativePath,
                    fileSize = f.FileSize,
                    downloadURL = f.DownloadUrl
                }).ToArray()
            };
        }

        private void Download(DownloadPacketState state)
        {
            InstallationPacket packet = null;
            Exception error = null;
            try
            {
                packet = new InstallationPacket(ToServicePacket(this.CreateClient().GetInstallPacket(state.PacketId)));
                Directory.CreateDirectory(state.DownloadDirectory);
                var downloaded = this.DownloadFiles(packet.Files, state.DownloadDirectory, state);
                state.ExecutableFileFullName = downloaded.FirstOrDefault(f => f.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                error = ex;
            }

            this.Raise(this.InstallationPacketDownloadCompleted,
                new InstallationPacketDownloadCompletedEventArgs(error, packet, state.ExecutableFileFullName, state.Cancelled, state.AsyncState));
            if (error != null)
            {
                throw error;
            }
        }
    }
}
