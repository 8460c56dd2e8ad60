using System;

namespace Nokia.Enterprise.Repository.InstallationPackets
{
    /// <summary>
    /// Stores state of download packet - an asynchronous operation
    /// </summary>
    internal class DownloadPacketState : RepositoryState
    {
        private long packetId;
        private string downloadDirectory;
        private string executableFileFullName;

        public DownloadPacketState(InstallationPacketRepository repository, long packetId, string downloadDirectory, AsyncCallback userCallback, Object userStateObject)
            : base(repository, userCallback, userStateObject)
        {  
            this.packetId = packetId;
            this.downloadDirectory = downloadDirectory;
            this.executableFileFullName = null;
        }

        /// <summary>
        /// Packet ID
        /// </summary>
        public long PacketId
        {
            get { return packetId; }
        }

        /// <summary>
        /// Directory where the packet will be downloaded
        /// </summary>
        public string DownloadDirectory
        {
            get { return downloadDirectory; }
        }

        /// <summary>
        /// Full filename of executable in a packet
        /// </summary>
        public string ExecutableFileFullName
        {
            get { return executableFileFullName; }
            internal set { executableFileFullName = value; }
        }
    }
}
