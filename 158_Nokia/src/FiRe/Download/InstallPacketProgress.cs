using System;

namespace Nokia.FiRe.Download
{
    /// <summary>
    /// Contains information about the progress of an installation packet download.
    /// The file progress information is only updated if the corresponding event
    /// was subscribed to before starting the installation packet download.
    /// </summary>
    public sealed class InstallPacketProgress<TPacket, TFile> : BatchProgress<TFile>
        where TPacket : class
        where TFile : class
    {
        private readonly TPacket packet;

        /// <summary>
        /// Constructs an <see cref="InstallPacketProgress{TPacket, TFile}"/> descriptor.
        /// </summary>
        /// <param name="packet">
        /// Installation packet whose download progress information is being reported.
        /// </param>
        /// <param name="bytesReceived">Number of bytes downloaded so far in the entire operation.</param>
        /// <param name="totalBytesToReceive">
        /// Total number of bytes to download for the entire operation.
        /// </param>
        /// <param name="fileProgress">
        /// Download progress information about the file being downloaded.
        /// </param>
        public InstallPacketProgress(
            TPacket packet , long bytesReceived, long totalBytesToReceive,
            FileProgress<TFile> fileProgress)
            : base(bytesReceived, totalBytesToReceive, fileProgress)
        {
            if (packet == null)
                throw new ArgumentNullException("packet");

            this.packet = packet;
        }
        
        /// <summary>
        /// The installation packet whose download progress information is being reported.
        /// </summary>
        /// <remarks>
        /// The object returned is previously registered and thus should be accessed via
        /// the exact same instance when passing in as an input to APIs so that the implicit conversion
        /// can work properly inside the library. Please do not make any local copy of the
        /// registered repository objects.
        /// </remarks>
        public TPacket InstallationPacket { get { return this.packet; } }
    }
}
