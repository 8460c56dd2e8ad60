namespace Nokia.Enterprise.Repository.InstallationPackets
{
	using System;

    /// <summary>
    /// Provides data for a InstallationPacketDownloadStarted event
    /// </summary>
    public class InstallationPacketDownloadStartedEventArgs : EventArgs
    {
        private object userState;
        private long installationPacketId;

        /// <summary>
        /// The constructor for InstallationPacketDownloadStartedEventArgs
        /// </summary>
        /// <param name="installationPacketId"> Installation packet ID.</param>
        /// <param name="userState"> User state.</param>
        internal InstallationPacketDownloadStartedEventArgs(long installationPacketId, object userState)
            : base()
        {
            this.installationPacketId = installationPacketId;
            this.userState = userState;
        }

        /// <summary>
        /// Gets user state for event.
        /// </summary>
        public object UserState
        {
            get { return userState; }
        }
        /// <summary>
        /// Retrieves installation packet ID.
        /// </summary>
        public long InstallationPacketId
        {
            get { return installationPacketId; }
        }
    }
}
