/*
 * Builds and holds the list of software versions for the selected product type from data package
 * files found on local disk, and announces every rebuild through RecoveryInfoChanged. Activate
 * subscribes to connection, product-type and download-completed events, which all lead to
 * UpdateList, and to network-mode changes, which are only forwarded as
 * ApplicationNetworkModeChanged; Deactivate removes the same handlers. UpdateList rescans only
 * when the product type is forced and a full update is asked for, but raises RecoveryInfoChanged
 * on every call. CompareSoftwareVersions asks the current product to order versions, and the scan
 * also uses it to test whether each package can be read. The other members hand injected services
 * and preference-based paths to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.ProductApi.Framework;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.FiRe;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    [DefaultPreferences("Nokia.CareSuite.PlugIns.PapiRecovery.Properties.Resources", "PapiRecoveryPreferences")]
    internal sealed class PapiRecoveryModel : IPapiRecoveryModel, IActivatable, IPapiRecoveryOnlineDialogProvider
    {
        /// <summary>
        /// Both names are read through the application-wide accessor, not the per-class accessor
        /// that holds AutoUpdatePackagesList.
        /// </summary>
        private const string DataPackagesDirectoryPathPreferenceName = "DataPackagesSearchPath";
        private const string DataPackagesDownloadPathPreferenceName = "DataPackagesDownloadPath";

        private readonly ISelectedConnection selectedConnection;
        private readonly IPapi papi;
        private readonly IActionReporting reportSender;
        private readonly ISelectedProduct selectedProduct;
        private readonly IPreferences preferences;
        private readonly ILocalDataPackageAccess localDataPackageAccess;
        private readonly IDownloadManager downloadManager;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IFiReManager fiReManager;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IApplicationInfo applicationInfo;
        private IDataPackagesPolicy dataPackagesPolicy;

        public PapiRecoveryModel(ISelectedConnection selectedConnection,
            IPapi papi, IActionReporting reportSender, ISelectedProduct selectedProduct,
            IPreferences preferences, ILocalDataPackageAccess localDataPackageAccess,
            IDownloadManager downloadManager, IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager, IDataPackageDownload dataPackageDownload,
            IApplicationInfo applicationInfo, IDataPackagesPolicy dataPackagesPolicy)
        {
            this.selectedConnection = selectedConnection;
            this.papi = papi;
            this.reportSender = reportSender;
            this.selectedProduct = selectedProduct;
            this.preferences = preferences;
            this.localDataPackageAccess = localDataPackageAccess;
            this.downloadManager = downloadManager;
            this.applicationNetworkMode = applicationNetworkMode;
            this.fiReManager = fiReManager;
            this.dataPackageDownload = dataPackageDownload;
            this.applicationInfo = applicationInfo;
            this.dataPackagesPolicy = dataPackagesPolicy;

            // The only assignment of the collection; after this, every rescan clears and refills
            // this same instance.
            SoftwareVersions = new Collection<SoftwareVersionItem>();
        }

        public event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;
        
        public ICollection<SoftwareVersionItem> SoftwareVersions
        {
            get;
            private set;
        }

        /// <summary>
        /// Stored per class under AutoUpdatePackagesList. Any exception while reading counts as
        /// false, so the event handlers then raise RecoveryInfoChanged without rescanning.
        /// </summary>
        public bool AutoUpdateList
        {
            get
            {
                try
                {
                    return preferences.GetPreferenceAccessor(typeof(PapiRecoveryModel)).Read<bool>("AutoUpdatePackagesList");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                preferences.GetPreferenceAccessor(typeof(PapiRecoveryModel)).Write("AutoUpdatePackagesList", value);
            }
        }

        /// <summary>
        /// True only when online mode is on and a network is available; the presenter needs both
        /// before it marks a download-store package as available online.
        /// </summary>
        public bool IsOnlineModeAndNetworkAvailable
        {
            get { return applicationNetworkMode.IsOnlineMode && applicationNetworkMode.IsNetworkAvailable; }
        }
        
        /// <summary>
        /// Clears the old list before subscribing. UpdateList then raises an initial
        /// RecoveryInfoChanged, so whoever listens must be subscribed before this is called.
        /// </summary>
        public void Activate()
        {
            SoftwareVersions.Clear();
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedProduct.ProductTypeChanged += HandleSelectedProductSelectedProductTypeChanged;
            applicationNetworkMode.CurrentModeChanged += HandleNetworkModeChanged;
            UpdateList(AutoUpdateList);
            downloadManager.DownloadCompleted += HandleDownloadCompleted;
            // Passes the current mode as both old and new mode, so listeners set their
            // online-search state at activation without waiting for a real mode change.
            HandleNetworkModeChanged(this, new ApplicationNetworkModeChangedEventArgs(applicationNetworkMode.GetCurrentMode(), applicationNetworkMode.GetCurrentMode()));
        }

        /// <summary>
        /// Removes handlers in reverse order of Activate; removing a handler that was never added
        /// does nothing in C#, so a call without Activate does no harm.
        /// </summary>
        public void Deactivate()
        {
            downloadManager.DownloadCompleted -= HandleDownloadCompleted;
            applicationNetworkMode.CurrentModeChanged -= HandleNetworkModeChanged;
            selectedProduct.ProductTypeChanged -= HandleSelectedProductSelectedProductTypeChanged;
            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
        }

        /// <summary>
        /// Returns 0 when the parsed software versions are equal and the variant result is
        /// TaVariantIsSame. It returns -1 when item1's version compares GreaterThan, or when the
        /// versions are equal and the variant result is TaVariantIsOld, and 1 in every other case.
        /// Example: equal versions with any other variant result fall through the GreaterThan test
        /// and give 1. Exceptions from the product lookups, casts or parsing reach the caller,
        /// which UpdateRecoveryInfo and the presenter use as a sign that a package is unusable.
        /// </summary>
        public int CompareSoftwareVersions(SoftwareVersionItem item1, SoftwareVersionItem item2)
        {
            // This cast runs on every call, so a product whose framework does not implement
            // ITaFramework8 throws even when the versions differ.
            ITaFramework8 fw = (ITaFramework8)GetProduct().TaFramework;
            var productInfo = (Nokia.ProductApi.ProductInformation.IProductDetection3)((Nokia.ProductApi.ProductInformation.IProductInformation)GetProduct().ProductInformation).ProductDetection;

            string sw1 = productInfo.ParseSwVersion(item1.Version);
            string sw2 = productInfo.ParseSwVersion(item2.Version);
           
            Nokia.ProductApi.ProductInformation.EnumSwVersionCompareResult compareSwVersion = productInfo.CompareVersions(sw1, sw2);
            
            if (compareSwVersion == Nokia.ProductApi.ProductInformation.EnumSwVersionCompareResult.EnumSwVersionCompareResultEqual)
            {
                // Variant versions are read again from each item's Value, cast to a string path; a
                // Value that is not a string becomes null here.
                var variant1 = localDataPackageAccess.GetVariantVersionFromVpl(item1.Value as string);
                var variant2 = localDataPackageAccess.GetVariantVersionFromVpl(item2.Value as string);
                var tdpc = fw.TaDataPackageControl;
                var compareVariant = tdpc.CompareVariantVersions(variant1, variant2);
                
                if (compareVariant == EnumVariantVersionCompareResult.TaVariantIsSame)
                {
                    return 0;
                }
                else  if (compareVariant == EnumVariantVersionCompareResult.TaVariantIsOld)
                {
                    return -1;
                }
            }
                
            if ( compareSwVersion == Nokia.ProductApi.ProductInformation.EnumSwVersionCompareResult.EnumSwVersionCompareResultGreaterThan)
            {
                return -1;
            }

            return 1;
        }

        public void SupressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// Resumes the selected connection's events and then calls Refresh on it, so RestoreEvents
        /// must follow each SupressEvents.
        /// </summary>
        public void RestoreEvents()
        {
            selectedConnection.ResumeEvents();
            selectedConnection.Refresh();
        }

        public IProduct GetProduct()
        {
        	return papi.GetProduct();
        }
    
        /// <summary>
        /// Returns true only when the product type is forced, fullUpdate is set and the scan throws
        /// no COMException. When the type is not forced, nothing is scanned and the result is
        /// false, which the presenter shows as a product-selection error. A COMException is logged
        /// and also gives false. Other exceptions reach the caller, but the finally block still
        /// raises the event.
        /// </summary>
        public bool UpdateList(bool fullUpdate)
        {
            bool isCareSuitePapi = false;
            
            try
            {
                if (selectedProduct.IsProductTypeForced)
                {
                    if (fullUpdate)
                    {
                        UpdateRecoveryInfo();
                        isCareSuitePapi = true;
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Tracer<PapiRecoveryModel>.WriteError(ex);
            }
            finally
            {
                // The two flags depend only on whether a connection is selected and whether the
                // product type is forced. Example: forced type with no connection gives true and
                // true; with a connection both are false.
                OnRecoveryInfoChanged(new RecoveryInfoChangedEventArgs(SoftwareVersions, selectedConnection.Connection == null, selectedConnection.Connection == null && selectedProduct.IsProductTypeForced));
            }
            return isCareSuitePapi;
        }

        /// <summary>
        /// A null exception means success and sends a Succeeded report; otherwise the report is
        /// Failed and carries the exception.
        /// </summary>
        public void SendReport(Exception exception)
        {
            if (exception == null)
            {
                ActionReport report = new ActionReport("PapiRecovery",
                                                        "Recovery", ActionStatus.Succeeded,
                                                        Properties.Resources.RecoveryCompletedMessage);
                this.reportSender.Send(report);
                return;
            }
            ActionReport rep = new ActionReport("PapiRecovery",
                                                "Recovery",
                                                ActionStatus.Failed, exception,
                                                Properties.Resources.RecoveryFailedMessage);
            reportSender.Send(rep);
        }

        /// <summary>
        /// Reads every configured search path and replaces the $(CommonApplicationData) token with
        /// the machine's common application data folder; paths without the token are kept as they
        /// are.
        /// </summary>
        public List<string> GetDataPackagePaths()
        {
            IPreferencesAccessor prefs = preferences.GetApplicationPreferenceAccessor();
            var prefsPath = prefs.ReadMany<string>(DataPackagesDirectoryPathPreferenceName);
            var paths = new List<string>();
            foreach (var path in prefsPath)
            {
                paths.Add(path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }
            return paths;
        }

        public string GetDownloadPath()
        {
            IPreferencesAccessor prefs = preferences.GetApplicationPreferenceAccessor();
            string prefsPath = prefs.Read<string>(DataPackagesDownloadPathPreferenceName);
            return prefsPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public IDownloadManager GetDownloadManager()
        {
            return downloadManager;
        }

        public IFiReManager GetFiReManager()
        {
            return fiReManager;
        }

        public string GetCurrentProductType()
        {
            return selectedProduct.ProductType;
        }

        /// <summary>
        /// Returns false only for connections that report media type USB or NFPD_USB. Any other
        /// media type, a connection without IMediaTypeProvider, or no connection at all gives true,
        /// because the is test fails on null.
        /// </summary>
        public bool CanStartRecovery()
        {
            if (selectedConnection.Connection is IMediaTypeProvider)
            {
                IMediaTypeProvider mediaProvider = (selectedConnection.Connection as IMediaTypeProvider);
                if (mediaProvider.MediaType == "USB" || mediaProvider.MediaType == "NFPD_USB")
                {
                    return false;
                }
            }

            return true;
        }

        public IPreferences GetPreferences()
        {
            return preferences;
        }

        public IApplicationInfo GetApplicationInfo()
        {
            return applicationInfo;
        }

        public IConnection GetCurrentConnection()
        {
            return selectedConnection.Connection;
        }

        public IDataPackageDownload GetDataPackageDownload()
        {
            return dataPackageDownload;
        }

        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return dataPackagesPolicy.CanShowDuplicatedPaths();
        }

        public bool DataPackagesPolicyCanUseOlderPackages()
        {
            return dataPackagesPolicy.CanShowOlderDatapackages();
        }

        #region Private Methods 

        /// <summary>
        /// Clearing comes first because UpdateList may skip the rescan, and the old product's
        /// versions must not stay in the list.
        /// </summary>
        private void HandleSelectedProductSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            SoftwareVersions.Clear();
            UpdateList(AutoUpdateList);
        }

        /// <summary>
        /// Download completion and connection changes rescan fully only when AutoUpdateList is on;
        /// otherwise they just raise the event again with the current list.
        /// </summary>
        private void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (ApplicationNetworkModeChanged != null)
            {
                ApplicationNetworkModeChanged(this, e);
            }
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            UpdateList(AutoUpdateList);
        }
        
        private void OnRecoveryInfoChanged(RecoveryInfoChangedEventArgs e)
        {
            if (RecoveryInfoChanged != null)
            {
                RecoveryInfoChanged(this, e);
            }
        }
        
        /// <summary>
        /// Leaves the list empty when no product type is set. For each package path it builds an
        /// item and compares the item with itself only to see whether that throws. Items that throw
        /// are kept only if the policy allows older packages. Paths are de-duplicated with
        /// case-sensitive string equality, and the first occurrence wins.
        /// </summary>
        private void UpdateRecoveryInfo()
        {
            List<string> vplList = new List<string>();
            SoftwareVersions.Clear();
            string productType = selectedProduct.ProductType;
            if (string.IsNullOrEmpty(productType))
            {
                return;
            }

            foreach (var vpl in localDataPackageAccess.GetVplPathList(productType, GetDataPackagePaths()))
            {
                bool error = false;
                
                var newItem = CreateSoftwareVersionItem(vpl);
                
                try
                {
                    // The result is discarded; only whether an exception is thrown matters.
                    CompareSoftwareVersions(newItem, newItem);
                }
                catch 
                {
                    error = true;
                }
                
                if (error == false || DataPackagesPolicyCanUseOlderPackages())
                {
                    if (!vplList.Contains(vpl))
                    {
                        vplList.Add(vpl);
                        SoftwareVersions.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// The item is filled from the package file in this order: product code, variant
        /// description, software version, variant version, and the path itself.
        /// </summary>
        private SoftwareVersionItem CreateSoftwareVersionItem(string vplPath)
        {
            return new SoftwareVersionItem(localDataPackageAccess.GetProductCodeFromVpl(vplPath),
                                               localDataPackageAccess.GetVariantDescriptionFromVpl(vplPath),
                                               localDataPackageAccess.GetSoftwareVersionFromVpl(vplPath),
                                               localDataPackageAccess.GetVariantVersionFromVpl(vplPath),
                                               vplPath);
        }

        #endregion
    }
}
