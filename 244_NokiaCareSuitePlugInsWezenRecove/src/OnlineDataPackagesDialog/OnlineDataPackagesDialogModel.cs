/*
 * Fetches the online list of data packages and starts their download, with dependencies taken from
 * the recovery provider. The constructor reads the product type, the download service and the FiRe
 * manager. It then gives a new accessor the manager's current configuration and subscribes so that
 * later configuration changes reach the accessor. Fetching runs asynchronously and hands either
 * the result or the exception to the caller's callbacks.
 */
namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;

    public class OnlineDataPackagesDialogModel : IOnlineDataPackagesDialogModel
    {
        private OnlineDataPackageAccessor onlineDataPackageAccessor;
        private IDataPackageDownload dataPackageDownload;
        private IFiReManager fiReManager;
        private IWezenRecoveryOnlineDialogProvider recoveryModel;

        internal OnlineDataPackagesDialogModel(IWezenRecoveryOnlineDialogProvider recoveryModel)
        {
            this.recoveryModel = recoveryModel;

            // Read once here. Later changes in the provider are not picked up unless ProductType
            // is set again.
            this.ProductType = recoveryModel.GetCurrentProductType();
            this.dataPackageDownload = recoveryModel.GetDataPackageDownload();
            this.fiReManager = recoveryModel.GetFiReManager();

            this.fiReManager.ConfigurationChanged += new EventHandler<FiReManagerConfigurationChangedEventArgs>(FiReManagerConfigurationChanged);

            this.onlineDataPackageAccessor = new OnlineDataPackageAccessor(new FiReConverter());
            // Applies the starting configuration before any fetch, because the event only delivers
            // later changes.
            this.onlineDataPackageAccessor.SetAccessProperties(this.fiReManager.Configuration);
        }

        /// <summary>
        /// Gets or sets Product type.
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Starts asynchronous retrieve of software versions.
        /// </summary>
        /// <param name="callback">Callback invoked if operaion was finishing succesfully.</param>
        /// <param name="errorCallback">Callback invoked if operaion throws exception.</param>
        public void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback)
        {
            // The completion lambda runs on a thread-pool thread rather than the caller's thread,
            // so both callbacks arrive off the UI thread. The returned IAsyncResult is discarded.
            this.onlineDataPackageAccessor.BeginGetDataPackages(this.ProductType, result =>
            {
                try
                {
                    // EndGetDataPackages rethrows any exception raised during the fetch. That
                    // exception, or one thrown by callback itself, goes to errorCallback.
                    var dataPackages = this.onlineDataPackageAccessor.EndGetDataPackages(result);

                    if (callback != null)
                    {
                        callback(dataPackages);
                    }
                }
                catch (Exception exception)
                {
                    // When errorCallback is null, the exception is dropped silently.
                    if (errorCallback != null)
                    {
                        errorCallback(exception);
                    }
                }
            }, null);
        }

        /// <summary>
        /// Starts downloading process.
        /// </summary>
        /// <param name="dataPackage">Data package to load.</param>
        /// <param name="dataPackageTrace">Data package Trace instance.</param>
        public void StartDataPackageDownload(SoftwareVersionItem dataPackage, out object dataPackageTrace)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            // Only the product code, version and variant version are filled in. The strings are
            // empty and the availability takes its default value.
            var downloadTrace = new DataPackageInfo(string.Empty, dataPackage.ProductCode, dataPackage.Version, dataPackage.VariantVersion, string.Empty, string.Empty, default(DataPackageOnlineAvailability));
            // The caller receives the same object that is passed to the download.
            dataPackageTrace = downloadTrace;

            this.dataPackageDownload.DownloadVariantPackageAsync(downloadTrace);
        }

        /// <summary>
        /// Called while connection details are changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void FiReManagerConfigurationChanged(object sender, FiReManagerConfigurationChangedEventArgs e)
        {
            this.onlineDataPackageAccessor.SetAccessProperties(e.NewConfiguration);
        }

    }
}
