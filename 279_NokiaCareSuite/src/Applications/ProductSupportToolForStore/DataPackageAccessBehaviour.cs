namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.ComponentModel.Composition;
    using Nokia.CareSuite.Downloads;
    using Nokia.CareSuite.PlugIns.DataPackageAccess;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Handles specific behaviour for Data Package Access plugin in order to fulfill business rules in public store.
    /// </summary>
    [Export]
    internal class DataPackageAccessBehaviour
    {
        /// <summary>
        /// The data packages search path preference name
        /// </summary>
        private const string DataPackagesSearchPathPreferenceName = "DataPackagesSearchPath";

        /// <summary>
        /// The data package access component
        /// </summary>
        private readonly IDataPackageAccess dataPackageAccess;

        /// <summary>
        /// The download manager
        /// </summary>
        private readonly IDownloadManager downloadManager;

        /// <summary>
        /// The preferences
        /// </summary>
        private readonly IPreferences preferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageAccessBehaviour"/> class.
        /// </summary>
        /// <param name="dataPackageAccess">The data package access.</param>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="preferences">The preferences.</param>
        public DataPackageAccessBehaviour(IDataPackageAccess dataPackageAccess, IDownloadManager downloadManager, IPreferences preferences)
        {
            // Only the data package access and download manager arguments are null-checked. A null
            // preferences argument is accepted here and fails later, in Start.
            if (dataPackageAccess == null)
            {
                throw new ArgumentNullException("dataPackageAccess");
            }

            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            this.dataPackageAccess = dataPackageAccess;
            this.downloadManager = downloadManager;
            // Start and Stop are not guarded against repeat calls. Calling Start twice subscribes
            // each handler twice, and each later event then clears the cache twice.
            this.preferences = preferences;
        }

        /// <summary>
        /// Starts the gathering of data package access plugin information.
        /// </summary>
        public void Start()
        {
            this.downloadManager.DownloadCreated += this.HandleDownloadCreated;

            // Any change to the search path makes the cached offline catalogue stale, so it is
            // cleared in HandlePreferencesChanged.
            this.preferences.PreferenceChanged += this.HandlePreferencesChanged;
        }

        /// <summary>
        /// Stops the gathering of data package access plugin information.
        /// </summary>
        public void Stop()
        {
            // Stop does not remove the Completed handlers already attached to individual
            // downloads, so a download that finishes after Stop still clears the cache.
            this.downloadManager.DownloadCreated -= this.HandleDownloadCreated;

            this.preferences.PreferenceChanged -= this.HandlePreferencesChanged;
        }

        /// <summary>
        /// Handles the preferences changed event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PreferenceChangedEventArgs"/> instance containing the event data.</param>
        private void HandlePreferencesChanged(object sender, PreferenceChangedEventArgs e)
        {
            if (e.PreferencesName == DataPackagesSearchPathPreferenceName)
            {
                this.dataPackageAccess.ClearOfflineCatalogCache();
            }
        }

        /// <summary>
        /// Handles the download created event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DownloadEventArgs"/> instance containing the event data.</param>
        private void HandleDownloadCreated(object sender, DownloadEventArgs e)
        {
            // Only downloads that are already downloaded, downloading or connecting are watched. A
            // download created in any other status never triggers a cache clear through this path.
            if (e.Download.Status == DownloadStatus.RanToCompletion || e.Download.Status == DownloadStatus.Running || e.Download.Status == DownloadStatus.WaitingForActivation)
            {
                e.Download.Completed += this.HandleDownloadCompleted;
            }
        }

        /// <summary>
        /// Handles the download completed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleDownloadCompleted(object sender, EventArgs e)
        {
            // This assumes the sender is the IDownload whose Completed event fired. Any other
            // sender throws an InvalidCastException here.
            var download = (IDownload)sender;
            // Unsubscribing first means each download clears the cache at most once, and the
            // download no longer holds a reference to this object.
            download.Completed -= this.HandleDownloadCompleted;
            this.dataPackageAccess.ClearOfflineCatalogCache();
        }
    }
}
