/*
 * Caches the local data packages for one product type at a time. GetDataPackages rescans the
 * configured search paths only when it is asked for a different product type than last time.
 * Clear, a change to the search-path preference, or a finished download resets the remembered type
 * to empty, so the next request triggers a rescan. Scanning and the remembered type are guarded by
 * syncRoot, and callers receive a copied array instead of the cached list.
 */
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Preferences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal class OfflineDataPackageCachedCatalog : IOfflineDataPackageCatalog
    {
        /// <summary>
        /// The application preference that holds the list of search folders; also used to filter
        /// PreferenceChanged events.
        /// </summary>
        private const String DataPackagesSearchPathPreferenceName = "DataPackagesSearchPath";
        
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IDownloadManager downloadManager;
        private readonly IPreferences preferences;

        /// <summary>
        /// Search folders with $(CommonApplicationData) replaced. This is a lazy LINQ query, so it
        /// is evaluated again on each enumeration. It stays null until the preference yields a
        /// list.
        /// </summary>
        private IEnumerable<String> dataPackagesSearchPaths;
        
        private readonly Object syncRoot = new Object();
        /// <summary>
        /// Packages from the latest scan; each rescan assigns a new list instead of changing this
        /// one.
        /// </summary>
        private IList<DataPackageInfo> offlineDataPackages = new List<DataPackageInfo>();
        /// <summary>
        /// Product type of the cached scan; setting it to empty forces the next GetDataPackages
        /// call to rescan.
        /// </summary>
        private String lastProductType = String.Empty;

        internal OfflineDataPackageCachedCatalog(ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager, IPreferences preferences)
        {
            if (localDataPackageAccess == null)
            {
                throw new ArgumentNullException("localDataPackageAccess");
            }

            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            this.localDataPackageAccess = localDataPackageAccess;
            this.downloadManager = downloadManager;
            this.preferences = preferences;

            // These subscriptions invalidate the cache when the search paths change or a download
            // completes.
            this.preferences.PreferenceChanged += this.HandlePreferencesChanged;
            this.downloadManager.DownloadCompleted += this.HandleDownloadCompleted;

            // Read once here; later updates arrive only through HandlePreferencesChanged.
            this.ReadDataPackagesSearchPathPreferences();
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<DataPackageInfo> GetDataPackages(String productType)
        {
            IList<DataPackageInfo> dataPackageInfos;
            // The check, rescan and read happen under one lock, so concurrent callers asking for
            // the same new type scan only once.
            lock (this.syncRoot)
            {
                if (this.lastProductType != productType)
                {
                    this.RescanInternal(productType);
                    this.lastProductType = productType;
                }

                dataPackageInfos = this.offlineDataPackages;
            }

            // The copy can run outside the lock because rescans replace the list reference rather
            // than adding to the list.
            DataPackageInfo[] infos = new DataPackageInfo[dataPackageInfos.Count];
            dataPackageInfos.CopyTo(infos, 0);
            return Array.AsReadOnly(infos);
        }

        public void Clear()
        {
            this.lastProductType = String.Empty;
        }

        private static IEnumerable<String> ExpandEnvironmentVariables(IEnumerable<String> paths)
        {
            // Replaces only the $(CommonApplicationData) token, e.g.
            // "$(CommonApplicationData)\Packages" becomes the machine's common application data
            // folder followed by "\Packages"; any other token stays literal.
            return paths.Select(path =>
                path.Replace("$(CommonApplicationData)", global::System.Environment.GetFolderPath(
                    global::System.Environment.SpecialFolder.CommonApplicationData)));
        }

        private void RescanInternal(String productType)
        {
            List<DataPackageInfo> localDataPackageList = new List<DataPackageInfo>();
            // A null or empty product type produces an empty catalog without asking
            // localDataPackageAccess for anything.
            if (!String.IsNullOrEmpty(productType))
            {
                IEnumerable<String> localDataPackages = this.localDataPackageAccess.GetVplPathList(productType,
                    this.dataPackagesSearchPaths);
                foreach (String localDataPackagePath in localDataPackages)
                {
                    String productCode = this.localDataPackageAccess.GetProductCodeFromVpl(localDataPackagePath);
                    String softwareVersion = this.localDataPackageAccess.GetSoftwareVersionFromVpl(localDataPackagePath);
                    String variantVersion = this.localDataPackageAccess.GetVariantVersionFromVpl(localDataPackagePath);
                    String variantDescription = this.localDataPackageAccess.GetVariantDescriptionFromVpl(localDataPackagePath);
                    // Local entries carry their file path and are marked NotAvailable online;
                    // online entries are created with an empty path instead.
                    DataPackageInfo dataPackageInfo = new DataPackageInfo(productType, productCode, softwareVersion,
                        variantVersion, variantDescription, localDataPackagePath, DataPackageOnlineAvailability.NotAvailable);
                    localDataPackageList.Add(dataPackageInfo);
                }
            }

            this.offlineDataPackages = localDataPackageList;
            Tracer<OfflineDataPackageCachedCatalog>.WriteInformation("Data packages rescanned. Total number of data packages: {0}.",
                localDataPackageList.Count);
        }

        private void ReadDataPackagesSearchPathPreferences()
        {
            IPreferencesAccessor preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            System.Collections.ObjectModel.ReadOnlyCollection<String> searchPaths = preferencesAccessor.ReadMany<String>(
                OfflineDataPackageCachedCatalog.DataPackagesSearchPathPreferenceName);

            // If the preference returns null, the previous paths are kept instead of being
            // cleared.
            if (searchPaths != null)
            {
                this.dataPackagesSearchPaths = OfflineDataPackageCachedCatalog.ExpandEnvironmentVariables(searchPaths);
            }
        }

        private void HandlePreferencesChanged(Object sender, PreferenceChangedEventArgs e)
        {
            if (e.PreferencesName == OfflineDataPackageCachedCatalog.DataPackagesSearchPathPreferenceName)
            {
                this.ReadDataPackagesSearchPathPreferences();
                // The paths are read outside the lock; the reset inside it makes the next
                // GetDataPackages call rescan with the new paths.
                lock (this.syncRoot)
                {
                    this.lastProductType = String.Empty;
                }
            }
        }
        
        private void HandleDownloadCompleted(Object sender, EventArgs e)
        {
            // Any completed download invalidates the cache, whatever its product type.
            lock (this.syncRoot)
            {
                this.lastProductType = String.Empty;
            }
        }
    }
}
