namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
    using Nokia.FiRe;

    /// <summary>
    /// Provides users with basic access to the data packages.
    /// </summary>
    [Export(typeof(IDataPackageAccess))]
    public class DataPackageAccess : IDataPackageAccess
    {
        /// <summary>
        /// The preferences name for offline file repository location.
        /// </summary>
        private const string DataPackageDownloadPathPreferenceName = "DataPackagesDownloadPath";

        /// <summary>
        /// private value of IDownloadManager instance
        /// </summary>
        private readonly IDownloadManager downloadManager;

        /// <summary>
        /// The preferences.
        /// </summary>
        private readonly IPreferences preferences;

        /// <summary>
        /// The mandatory file updater.
        /// </summary>
        private readonly IMandatoryFileUpdater mandatoryFileUpdater;

        /// <summary>
        /// The offline catalog.
        /// </summary>
        private readonly IOfflineDataPackageCatalog offlineCatalog;

        /// <summary>
        /// The online repository.
        /// </summary>
        private readonly IOnlineDataPackageRepository onlineRepository;

        /// <summary>
        /// Location to find data packages.
        /// </summary>
        private string dataPackagesDownloadPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageAccess" /> class.
        /// </summary>
        /// <param name="fiRe">The application network mode instance.</param>
        /// <param name="applicationNetworkMode">The network search agent instance.</param>
        /// <param name="preferences">The application preferences.</param>
        /// <param name="localDataPackageAccess">Local data package access.</param>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="mandatoryFileUpdater">The mandatory file updater component.</param>
        [ImportingConstructor]
        public DataPackageAccess(
            Nokia.CareSuite.PlugIns.FiRe.IFiRe fiRe,
            IApplicationNetworkMode applicationNetworkMode,
            IPreferences preferences,
            ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager,
            IMandatoryFileUpdater mandatoryFileUpdater)
            : this(
                downloadManager,
                preferences,
                mandatoryFileUpdater,
                new OfflineDataPackageCachedCatalog(localDataPackageAccess, downloadManager, preferences),
                new OnlineDataPackageCachedRepository(fiRe, applicationNetworkMode))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageAccess" /> class.
        /// </summary>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="preferences">The preferences instance.</param>
        /// <param name="mandatoryFileUpdater">The mandatory file updater.</param>
        /// <param name="offlineCatalog">The offline catalog.</param>
        /// <param name="onlineRepository">The online repository.</param>
        internal DataPackageAccess(
            IDownloadManager downloadManager,
            IPreferences preferences,
            IMandatoryFileUpdater mandatoryFileUpdater,
            IOfflineDataPackageCatalog offlineCatalog,
            IOnlineDataPackageRepository onlineRepository)
        {
            if (downloadManager == null)
            {
                throw new ArgumentNullException("downloadManager");
            }

            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            if (mandatoryFileUpdater == null)
            {
                throw new ArgumentNullException("mandatoryFileUpdater");
            }

            this.downloadManager = downloadManager;
            this.preferences = preferences;
            this.mandatoryFileUpdater = mandatoryFileUpdater;
            this.offlineCatalog = offlineCatalog;
            this.onlineRepository = onlineRepository;

            this.preferences.PreferenceChanged += this.HandlePreferenceChanged;
            this.ReadPreferences();
        }

        /// <summary>
        /// Gets the list of all offline data packages async.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns>List of data packages</returns>
        public Task<ReadOnlyCollection<DataPackage>> GetListOfAllOfflineDataPackagesAsync(string productType)
        {
            return Task<ReadOnlyCollection<DataPackage>>.Factory.StartNew(() => new ReadOnlyCollection<DataPackage>(this.offlineCatalog.GetDataPackages(productType).Select(CreateDataPackageFromDataPackageInfo).ToArray()));
        }

        /// <summary>
        /// Gets the list of latest data packages async.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns>List of data packages</returns>
        public Task<ReadOnlyCollection<DataPackage>> GetListOfLatestDataPackagesAsync(string productType)
        {
            return this.onlineRepository.GetListOfLatestDataPackagesAsync(productType).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    return TaskExtensionMethods.CreateFaulted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, t.Exception);
                }

                // handle exceptions that happened when downloading list online
                if (t.Result.Error != null)
                {
                    return TaskExtensionMethods.CreateFaulted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, t.Result.Error);
                }

                var onlineCollection = t.Result.DataPackages.ToArray();

                var offlineCollection = this.offlineCatalog.GetDataPackages(productType);
                var updatedOfflineCollection = this.UpdateOfflineStatues(offlineCollection, onlineCollection);

                var comparer = new DefaultDataPackageComparer();

                onlineCollection = onlineCollection.Where(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion)).ToArray();

                //// in case the source of information is All Variants RFC, it is necessary to ensure that the list will contain only the newest data packages
                if (t.Result.Source == SourceMethod.GetAllVariants)
                {
                    onlineCollection = onlineCollection
                        .GroupBy(dp => dp.ProductCode)
                        .Select(gr => gr.OrderByDescending(s => s, comparer).FirstOrDefault())
                        .ToArray();
                }

                var result = this.GetMergedCollection(updatedOfflineCollection, onlineCollection)
                   .Select(s =>
                           {
                               // by default the online availability of the data packages is unknown
                               OnlineStatus onlineAvailability = OnlineStatus.Unknown;

                               // in case the data packages are stored in a different directory than those from the preference change value (Loco where Multi-Drop)
                               var downloadDirectory = ExtractDownloadDirectory(s);
                               if (downloadDirectory != dataPackagesDownloadPath && !string.IsNullOrEmpty(downloadDirectory))
                               {
                                   onlineAvailability = OnlineStatus.NotAvailable;
                               }
                               else if (s.OnlineAvailability == DataPackageOnlineAvailability.Available)
                               {
                                   // if a data package is on local then it should get value of available as well
                                   onlineAvailability = OnlineStatus.Available;
                               }
                               else if (t.Result.Source == SourceMethod.GetAllVariants)
                               {
                                   //// in case the data packages are taken from All Variants RFC, it indicates that the data package might be not actually available even when it is a newest one
                                   onlineAvailability = OnlineStatus.NotAvailable;
                               }

                               return new DataPackage(
                                   s.ProductType,
                                   s.ProductCode,
                                   s.SoftwareVersion,
                                   s.VariantVersion,
                                   s.VariantDescription,
                                   s.VplPath,
                                   onlineAvailability);
                           }).ToArray();

                return TaskExtensionMethods.CreateCompleted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, new ReadOnlyCollection<DataPackage>(result));
            }).Unwrap();
        }

        /// <summary>
        /// Gets the list of all online data packages async.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns>
        /// List of online data packages
        /// </returns>
        public Task<ReadOnlyCollection<DataPackage>> GetListOfAllDataPackagesAsync(string productType)
        {
            return this.onlineRepository.GetListOfAllDataPackagesAsync(productType).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    return TaskExtensionMethods.CreateFaulted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, t.Exception);
                }

                // handle exceptions that happened when downloading list online
                if (t.Result.Error != null)
                {
                    return TaskExtensionMethods.CreateFaulted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, t.Result.Error);
                }

                var offlineCollection = this.offlineCatalog.GetDataPackages(productType);

                var result = new ReadOnlyCollection<DataPackage>(
                    this.GetMergedCollection(offlineCollection, t.Result.DataPackages)
                        .Select(CreateDataPackageFromDataPackageInfo)
                        .ToArray());

                return TaskExtensionMethods.CreateCompleted<ReadOnlyCollection<DataPackage>>(Task<ReadOnlyCollection<DataPackage>>.Factory, result);
            }).Unwrap();
        }

        /// <summary>
        /// Gets the data package with the newest software version available. If data package is available locally and also available online,
        /// user will be prompted for choice.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">Product EAN code</param>
        /// <returns>
        /// Newest data package version
        /// </returns>
        public Task<DataPackageInfo> GetLatestDataPackageAsync(string productType, string productCode)
        {
            return this.GetLatestOnlineDataPackageInternalAsync(productType, productCode, _ => InteractionResponse.DoNotUseOffline);
        }

        /// <summary>
        /// Gets the latest data package with client callback.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">Product EAN code</param>
        /// <param name="interactionCallback">The callback to use in decision</param>
        /// <returns>
        /// Newest data package version
        /// </returns>
        public Task<DataPackageInfo> GetLatestDataPackageAsync(string productType, string productCode, Func<InteractionRequest, InteractionResponse> interactionCallback)
        {
            return this.GetLatestOnlineDataPackageInternalAsync(productType, productCode, interactionCallback);
        }

        /// <summary>
        /// Gets the latest offline data package.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <returns>Latest offline data package</returns>
        public Task<DataPackageInfo> GetLatestOfflineDataPackageAsync(string productType, string productCode)
        {
            return this.GetLatestOfflineDataPackageInternalAsync(productType, productCode);
        }

        /// <summary>
        /// Gets the updated mandatory files.
        /// </summary>
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <returns>Task for awaiting.</returns>
        public Task<DataPackageInfo> GetUpdatedMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            var command = new UpdateMandatoryFileCommandInternal(this.mandatoryFileUpdater, dataPackageInfo, this.downloadManager);
            return command.ExecuteAsync();
        }

        /// <summary>
        /// Clears the off line catalog cache.
        /// </summary>
        public void ClearOfflineCatalogCache()
        {
            this.offlineCatalog.Clear();
        }

        private static DataPackage CreateDataPackageFromDataPackageInfo(DataPackageInfo dataPackageInfo)
        {
            return new DataPackage(
                dataPackageInfo.ProductType,
                dataPackageInfo.ProductCode,
                dataPackageInfo.SoftwareVersion,
                dataPackageInfo.VariantVersion,
                dataPackageInfo.VariantDescription,
                dataPackageInfo.VplPath,
                dataPackageInfo.OnlineAvailability == DataPackageOnlineAvailability.Available ? OnlineStatus.Available : OnlineStatus.NotAvailable);
        }

        private static string ExtractDownloadDirectory(DataPackageInfo dataPackageInfo)
        {
            if (string.IsNullOrEmpty(dataPackageInfo.VplPath))
            {
                return null;
            }

            var vplDirectory = Path.GetDirectoryName(dataPackageInfo.VplPath);

            if (string.IsNullOrEmpty(vplDirectory))
            {
                return null;
            }

            var idx = vplDirectory.LastIndexOf(dataPackageInfo.ProductType, StringComparison.InvariantCultureIgnoreCase);
            if (idx < 0)
            {
                return null;
            }

            return vplDirectory.Substring(0, idx).TrimEnd('\\');
        }

        private static DataPackageInfo CreateUpdatedDataPackageInfo(DataPackageInfo dataPackageInfo, string vplPath)
        {
            return new DataPackageInfo(
                        dataPackageInfo.ProductType,
                        dataPackageInfo.ProductCode,
                        dataPackageInfo.SoftwareVersion,
                        dataPackageInfo.VariantVersion,
                        dataPackageInfo.VariantDescription,
                        vplPath,
                        dataPackageInfo.OnlineAvailability);
        }

        private DataPackageInfo CreateUpdatedDataPackageInfo(DataPackageInfo dataPackageInfo, DataPackageOnlineAvailability onlineAvailability)
        {
            return new DataPackageInfo(
                        dataPackageInfo.ProductType,
                        dataPackageInfo.ProductCode,
                        dataPackageInfo.SoftwareVersion,
                        dataPackageInfo.VariantVersion,
                        dataPackageInfo.VariantDescription,
                        dataPackageInfo.VplPath,
                        onlineAvailability);
        }

        private IEnumerable<DataPackageInfo> UpdateOfflineStatues(IEnumerable<DataPackageInfo> collectionToUpdate, IEnumerable<DataPackageInfo> collectionToBaseOn)
        {
            var modifiedCollection = new List<DataPackageInfo>(collectionToUpdate);

            foreach (var baseDataPackage in collectionToBaseOn)
            {
                var matchingDataPackage = modifiedCollection.FindMatchingDataPackage(baseDataPackage);
                if (matchingDataPackage != null)
                {
                    var index = modifiedCollection.IndexOf(matchingDataPackage);
                    modifiedCollection[index] = this.CreateUpdatedDataPackageInfo(matchingDataPackage, DataPackageOnlineAvailability.Available);
                }
            }

            return modifiedCollection.AsReadOnly();
        }

        private IEnumerable<DataPackageInfo> GetMergedCollection(IEnumerable<DataPackageInfo> offlineCollection, ICollection<DataPackageInfo> onlineCollection)
        {
            var mergedResult = new List<DataPackageInfo>(onlineCollection);

            foreach (var offlineDataPackage in offlineCollection)
            {
                var matchingDataPackage = onlineCollection.FindMatchingDataPackage(offlineDataPackage);
                if (matchingDataPackage != null && ExtractDownloadDirectory(offlineDataPackage) == this.dataPackagesDownloadPath)
                {
                    var index = mergedResult.IndexOf(matchingDataPackage);
                    mergedResult[index] = CreateUpdatedDataPackageInfo(matchingDataPackage, offlineDataPackage.VplPath);
                }
                else
                {
                    mergedResult.Add(offlineDataPackage);
                }
            }

            return mergedResult;
        }

        private Task<DataPackageInfo> GetLatestOnlineDataPackageInternalAsync(string productType, string productCode, Func<InteractionRequest, InteractionResponse> interactionCallback)
        {
            var task = this.onlineRepository.GetListOfLatestDataPackagesAsync(productType).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var exception = t.Exception.ExtractOriginalException();
                    Tracer<DataPackageAccess>.WriteError(exception);
                    throw new Exception("Gettting list of latest data packages failed.", exception);
                }

                // handle exceptions that happened when downloading list online
                if (t.Result.Error != null)
                {
                    Tracer<DataPackageAccess>.WriteError(t.Result.Error);

                    if (t.Result.Error.GetType() == typeof(WebException) || t.Result.Error.GetType() == typeof(SocketException))
                    {
                        throw new AggregateException(t.Result.Error.Message, t.Result.Error);
                    }
                }

                var comparer = new DefaultDataPackageComparer();

                var newestOnlineDataPackage = t.Result.DataPackages.FindNewestSupportedDataPackage(productType, productCode);
                var offlineCollection = this.offlineCatalog.GetDataPackages(productType);
                var newestOfflineDataPackage = offlineCollection.FindNewestSupportedDataPackage(productType, productCode);

                DataPackageInfo updatedOnlineDataPackage;

                if (newestOnlineDataPackage != null)
                {
                    // in case local data package exists use the location to create a new updated data package
                    var matchingOfflineDataPackage = offlineCollection.FindMatchingSupportedDataPackage(newestOnlineDataPackage);
                    if (matchingOfflineDataPackage != null)
                    {
                        updatedOnlineDataPackage = CreateUpdatedDataPackageInfo(newestOnlineDataPackage, matchingOfflineDataPackage.VplPath);
                    }
                    else
                    {
                        updatedOnlineDataPackage = newestOnlineDataPackage;
                    }

                    if (newestOfflineDataPackage != null)
                    {
                        var result = comparer.Compare(updatedOnlineDataPackage, newestOfflineDataPackage);
                        if (result >= 0)
                        {
                            return updatedOnlineDataPackage;
                        }
                        else
                        {
                            // use callback to obtain user's choice
                            var decision = interactionCallback(InteractionRequest.OlderOnlineNewerOffline);
                            return decision == InteractionResponse.DoNotUseOffline ? updatedOnlineDataPackage : newestOfflineDataPackage;
                        }
                    }

                    return updatedOnlineDataPackage;
                }
                else
                {
                    // in case there is no data package online, continue with checking if there is anything offline, ask user otherwise
                    if (newestOfflineDataPackage == null)
                    {
                        return null;
                    }

                    var callbackDecision = interactionCallback(InteractionRequest.NoOnlineOffline);
                    return callbackDecision == InteractionResponse.UseOffline ? newestOfflineDataPackage : null;
                }
            });

            return task;
        }

        private Task<DataPackageInfo> GetLatestOfflineDataPackageInternalAsync(string productType, string productCode)
        {
            return Task<DataPackageInfo>.Factory.StartNew(() =>
            {
                var offlineCollection = this.offlineCatalog
                    .GetDataPackages(productType).Where(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion) && dp.ProductCode == productCode);

                var result = offlineCollection.OrderByDescending(s => s, new DefaultDataPackageComparer()).FirstOrDefault();

                return result;
            });
        }

        private void ReadPreferences()
        {
            IPreferencesAccessor appPrefs = this.preferences.GetApplicationPreferenceAccessor();

            // ensure it is free from a trailing '\\', if any
            this.dataPackagesDownloadPath = appPrefs.Read<string>(DataPackageDownloadPathPreferenceName).TrimEnd('\\');
        }

        private void HandlePreferenceChanged(object sender, PreferenceChangedEventArgs e)
        {
            if (e.PreferencesName != DataPackageDownloadPathPreferenceName)
            {
                return;
            }

            this.ReadPreferences();
        }

        /// <summary>
        /// Nested class is responible for delegating the synchronous command to the asynchronous found inside MandatoryFileUpdater.
        /// </summary>
        private class UpdateMandatoryFileCommandInternal
        {
            /// <summary>
            /// The mandatory file updater.
            /// </summary>
            private readonly IMandatoryFileUpdater mandatoryFileUpdater;

            /// <summary>
            /// The download manager.
            /// </summary>
            private readonly IDownloadManager downloadManager;

            /// <summary>
            /// The original data package info.
            /// </summary>
            private readonly DataPackageInfo orginalDataPackageInfo;

            /// <summary>
            /// The synchronous root.
            /// </summary>
            private readonly object syncRoot = new object();

            /// <summary>
            /// The partial task results storage
            /// </summary>
            private readonly List<AsyncCompletedEventArgs> partialArgs = new List<AsyncCompletedEventArgs>();

            /// <summary>
            /// The task completion source.
            /// </summary>
            private readonly TaskCompletionSource<DataPackageInfo> taskCompletionSource = new TaskCompletionSource<DataPackageInfo>();

            /// <summary>
            /// The data package information.
            /// </summary>
            private DataPackageInfo dataPackageInfo;

            /// <summary>
            /// Initializes a new instance of the <see cref="UpdateMandatoryFileCommandInternal" /> class.
            /// </summary>
            /// <param name="mandatoryFileUpdater">The mandatory file updater.</param>
            /// <param name="dataPackageInfo">The data package information.</param>
            /// <param name="downloadManager">The download manager.</param>
            /// <exception cref="ArgumentNullException">Exception is thrown if any of arguments is null</exception>
            public UpdateMandatoryFileCommandInternal(IMandatoryFileUpdater mandatoryFileUpdater, DataPackageInfo dataPackageInfo, IDownloadManager downloadManager)
            {
                if (mandatoryFileUpdater == null)
                {
                    throw new ArgumentNullException("mandatoryFileUpdater");
                }

                if (dataPackageInfo == null)
                {
                    throw new ArgumentNullException("dataPackageInfo");
                }

                if (downloadManager == null)
                {
                    throw new ArgumentNullException("downloadManager");
                }

                this.mandatoryFileUpdater = mandatoryFileUpdater;
                this.dataPackageInfo = dataPackageInfo;
                this.orginalDataPackageInfo = dataPackageInfo;
                this.downloadManager = downloadManager;

                this.downloadManager.DownloadCompleted += this.HandleDownloadManagerDownloadCompleted;

                this.mandatoryFileUpdater.VariantFileInformationRetrievalCompleted += this.HandleVariantFileInformationRetrievalCompleted;
                this.mandatoryFileUpdater.ServiceFileInformationRetrievalCompleted += this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.VariantFileDownloadCompleted += this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.ServiceFileDownloadCompleted += this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.ServiceFileUnzipCompleted += this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.MandatoryFileUpdateCompleted += this.HandleMandatoryFileUpdateCompleted;
            }

            /// <summary>
            /// Executes the asynchronous update of mandatory files.
            /// </summary>
            /// <returns>DataPackageInfo after updating value to reflect the new location including VPL file</returns>
            public Task<DataPackageInfo> ExecuteAsync()
            {
                this.mandatoryFileUpdater.UpdateMandatoryFilesAsync(this.dataPackageInfo, this);

                return this.taskCompletionSource.Task;
            }

            private void HandleMandatoryFileUpdateCompleted(object sender, AsyncCompletedEventArgs e)
            {
                if (e.UserState != this)
                {
                    return;
                }

                // handle possible late download manager events 
                this.downloadManager.DownloadCompleted -= this.HandleDownloadManagerDownloadCompleted;

                this.mandatoryFileUpdater.VariantFileInformationRetrievalCompleted -= this.HandleVariantFileInformationRetrievalCompleted;
                this.mandatoryFileUpdater.ServiceFileInformationRetrievalCompleted -= this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.VariantFileDownloadCompleted -= this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.ServiceFileDownloadCompleted -= this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.ServiceFileUnzipCompleted -= this.HandleMandatoryFilePartialCompleted;
                this.mandatoryFileUpdater.MandatoryFileUpdateCompleted -= this.HandleMandatoryFileUpdateCompleted;

                this.OnMandatoryFilePartialCompleted(e);

                if (this.partialArgs.FirstOrDefault(a => a.Cancelled) != null)
                {
                    this.taskCompletionSource.SetCanceled();
                }
                else if (this.partialArgs.Any(a => a.Error != null))
                {
                    var exceptions = this.partialArgs.Where(a => a.Error != null).Select(a => a.Error);
                    this.taskCompletionSource.SetException(new AggregateException(exceptions));
                }
                else
                {
                    this.taskCompletionSource.SetResult(this.dataPackageInfo);
                }
            }

            private void HandleVariantFileInformationRetrievalCompleted(object sender, AsyncCompletedEventArgs e)
            {
                if (e.UserState != this)
                {
                    return;
                }

                this.dataPackageInfo = new DataPackageInfo(
                    this.dataPackageInfo.ProductType,
                    this.dataPackageInfo.ProductCode,
                    this.dataPackageInfo.SoftwareVersion,
                    this.dataPackageInfo.VariantVersion,
                    this.dataPackageInfo.VariantDescription,
                    this.dataPackageInfo.VplPath,
                    e.Error == null ? DataPackageOnlineAvailability.Available : DataPackageOnlineAvailability.NotAvailable);

                this.OnMandatoryFilePartialCompleted(e);
            }

            private void HandleMandatoryFilePartialCompleted(object sender, AsyncCompletedEventArgs e)
            {
                if (e.UserState != this)
                {
                    return;
                }

                this.OnMandatoryFilePartialCompleted(e);
            }

            private void HandleDownloadManagerDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
            {
                var downloadTask = e.Task as Nokia.CareSuite.DataPackages.DownloadManager.Tasks.File4BatchDownloadTask;
                if (downloadTask == null || downloadTask.UserState != this.orginalDataPackageInfo || downloadTask.Files == null)
                {
                    return;
                }

                var vplFile = downloadTask.Files.Where(f => f.FileName.EndsWith(".vpl")).Select(f => f.FileName).FirstOrDefault();

                if (!string.IsNullOrEmpty(vplFile))
                {
                    var vplPath = Path.Combine(downloadTask.DownloadDirectory, this.dataPackageInfo.ProductType, vplFile);
                    this.dataPackageInfo = new DataPackageInfo(
                        this.dataPackageInfo.ProductType,
                        this.dataPackageInfo.ProductCode,
                        this.dataPackageInfo.SoftwareVersion,
                        this.dataPackageInfo.VariantVersion,
                        this.dataPackageInfo.VariantDescription,
                        vplPath,
                        DataPackageOnlineAvailability.Available);
                }
            }

            private void OnMandatoryFilePartialCompleted(AsyncCompletedEventArgs e)
            {
                lock (this.syncRoot)
                {
                    this.partialArgs.Add(e);
                }
            }
        }
    }
}
