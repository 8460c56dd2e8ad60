namespace Nokia.Enterprise.Repository.Firmware
{
	using System;
	using System.ComponentModel;

	using Nokia.Enterprise.Repository.InstallationPackets;

    /// <summary>
    /// Provides data for a TypePackagesDownloadCompleted event
    /// </summary>
    public class TypePackagesDownloadCompletedEventArgs : AsyncCompletedEventArgs
    {
        private int typePackagesDownloaded;

        /// <summary>
        /// The constructor for TypePackagesDownloadCompletedEventArgs
        /// </summary>
        /// <param name="error"> Error that occurred, if any.</param>
        /// <param name="typePackagesDownloaded"> Number of type packages downloaded.</param>
        /// <param name="cancelled"> Whether process was cancelled.</param>
        /// <param name="userState"> User State arguments.</param>
        internal TypePackagesDownloadCompletedEventArgs(Exception error, int typePackagesDownloaded, bool cancelled,
                                               object userState)
            : base(error, cancelled, userState)
        {
            this.typePackagesDownloaded = typePackagesDownloaded;
        }
        /// <summary>
        /// Gets the number of type packages downloaded.
        /// </summary>
        public int TypePackagesCount
        {
            get { return typePackagesDownloaded; }
        }
    }
}
