#pragma warning disable 1591

namespace Nokia.Enterprise.Repository.InstallationPackets
{
    using System.ComponentModel;

    /// <summary>
    /// Contains information of asynchronously completed download operations.
    /// </summary>
    public class InstallationPacketDownloadCompletedEventArgs : AsyncCompletedEventArgs
    {        
        private InstallationPacket installationPacket;

        private string executableFileFullName;

		internal InstallationPacketDownloadCompletedEventArgs(
            System.Exception error,
            InstallationPacket installationPacket,
            string executableFileFullName,            
            bool cancelled,
            object userState)
            : base(error, cancelled, userState)
        {
            this.installationPacket = installationPacket;
            this.executableFileFullName = executableFileFullName;            
        }

        /// <summary>
        /// Gets the installation packet that was downloaded.
        /// </summary>
        public InstallationPacket InstallationPacket
        {
            get
            {
                return this.installationPacket;
            }
        }

        /// <summary>
        /// Gets the path to executable file of the installation packet that was downloaded.
        /// </summary>
        public string ExecutableFileFullName
        {
            get
            {
                return this.executableFileFullName;
            }
        }
    }
}
