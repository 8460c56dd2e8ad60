/*
 * Connects a view and a model so the user can pick a data package and change the connected
 * product's code to it. Activate subscribes to model and view events, and a change of connection
 * or network mode resets the view through SetDefaultView. That reset reloads packages only when
 * automatic update is on and a product is connected. Each loader asks the model for packages,
 * stores the result in dataPackages, filters it through GetMatchingDataPackages and passes it to
 * the view. ChangeProductCode may first fetch mandatory files, then starts timing and shows the
 * dialog; HandleProductCodeChangeCompleted stops timing, sends the report and shows the outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Properties;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Utility;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    internal sealed class DeltaProductCodeChangePresenter : IActivatable
    {
        private readonly IDeltaProductCodeChangeView view;
        private readonly IDeltaProductCodeChangeModel model;
        /// <summary>
        /// Replaced with a fresh instance at each product code change and completed in
        /// HandleProductCodeChangeCompleted; the constructor's instance keeps it non-null if
        /// completion is reported without a prior start.
        /// </summary>
        private ReportData reportData;
        /// <summary>
        /// Reset and started in ChangeProductCode and stopped on completion; its elapsed
        /// milliseconds become the report's operation duration.
        /// </summary>
        private Stopwatch productCodeChangeStopwatch;
        /// <summary>
        /// Last package list stored by any of the three loaders; null until a load succeeds, and
        /// GetMatchingDataPackages returns an empty list while it is null.
        /// </summary>
        private ReadOnlyCollection<DataPackage> dataPackages;

        public DeltaProductCodeChangePresenter(IDeltaProductCodeChangeView view, IDeltaProductCodeChangeModel model)
        {
            this.view = view;
            this.model = model;
            // Runs before Activate attaches OnAutomaticUpdateChanged, so pushing the stored
            // setting into the view here does not trigger a reload or write the value back to the
            // model.
            this.InitializeView();
            this.productCodeChangeStopwatch = new Stopwatch();
            this.reportData = new ReportData(Resources.Feature_DisplayName);
        }

        /// <summary>
        /// Each of these properties holds only the continuation from the most recent call, so
        /// callers can wait for the view update of that call to finish.
        /// </summary>
        internal Task GetLatestAvailableDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetOfflineDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetAllAvailableDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetUpdateMandatoryFilesAsyncContinuationTask { get; private set; }

        internal Task ProductCodeChangeContinuationTask { get; private set; }

        /// <summary>
        /// Handlers are attached before the model is activated, so any event the model raises while
        /// activating is already handled.
        /// </summary>
        public void Activate()
        {
            this.model.ApplicationNetworkModeChanged += this.HandleNetworkModeChanged;
            this.view.AutomaticUpdateChanged += this.OnAutomaticUpdateChanged;
            this.model.ConnectionChanged += this.HandleConnectionChanged;
            this.view.DataPackageSelectionChanged += this.OnDataPackageSelectionChanged;
            this.model.Activate();
        }

        /// <summary>
        /// The model is deactivated before the handlers are detached; calling Activate twice
        /// without Deactivate would attach each handler twice and run it twice per event.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
            this.model.ApplicationNetworkModeChanged -= this.HandleNetworkModeChanged;
            this.view.AutomaticUpdateChanged -= this.OnAutomaticUpdateChanged;
            this.model.ConnectionChanged -= this.HandleConnectionChanged;
            this.view.DataPackageSelectionChanged -= this.OnDataPackageSelectionChanged;
        }

        /// <summary>
        /// The online or offline path is chosen from the network mode at the moment of the call,
        /// not when the result arrives.
        /// </summary>
        public void GetDataPackages()
        {
            if (this.model.ApplicationNetworkMode.IsOnlineMode)
            {
                this.LoadOnlineDataPackages();
                return;
            }

            this.LoadOfflineDataPackages();
        }

        public void ChangeProductCode()
        {
            // Returns silently when nothing is selected or the selection yields no package info.
            DataPackageInfo newDataPackage = this.view.SelectedDataPackage == null ? null : this.view.SelectedDataPackage.GetDataPackageInfo();
            if (newDataPackage == null)
            {
                return;
            }

            // Created on the calling thread so the final continuation, which shows the dialog,
            // runs in the view's context.
            TaskScheduler scheduler = this.view.CreateTaskScheduler();

            // A task that is already started, returning false, gives the final continuation
            // something to chain to when no mandatory-file fetch is needed.
            Task mandatoryFileTask = Task.Factory.StartNew(() => false);
            // Only a selection whose OnlineStatus is NotAvailable triggers the fetch; the package
            // info is then rebuilt with availability Available if the fetch ran to completion, or
            // NotAvailable if it faulted or was cancelled.
            if (this.view.SelectedDataPackage.OnlineStatus == OnlineStatus.NotAvailable)
            {
                Task<Boolean> getUpdateMandatoryFilesTask = this.GetUpdateMandatoryFilesAsync(newDataPackage);
                mandatoryFileTask = getUpdateMandatoryFilesTask.ContinueWith(
                    t =>
                    {
                        bool isMandatoryFilesExist = t.Result;
                        // Reassigning the captured variable changes what the later continuation
                        // passes to the dialog, because that continuation starts only after this
                        // one has finished.
                        newDataPackage = new DataPackageInfo(
                            newDataPackage.ProductType,
                            newDataPackage.ProductCode,
                            newDataPackage.SoftwareVersion,
                            newDataPackage.VariantVersion,
                            newDataPackage.VariantDescription,
                            newDataPackage.VplPath,
                            isMandatoryFilesExist ? DataPackageOnlineAvailability.Available : DataPackageOnlineAvailability.NotAvailable);
                    });
            }

            // Chained without checking how the previous task ended, so the dialog is shown whether
            // or not the mandatory-file fetch succeeded.
            this.ProductCodeChangeContinuationTask = mandatoryFileTask.ContinueWith(
                t =>
                {
                    try
                    {
                        // Model events stay suppressed while the report is set up and the dialog
                        // is shown, and the finally block restores them even if showing the dialog
                        // throws.
                        this.model.SuppressEvents();
                        // Reset before Start so the measured duration covers only this run.
                        this.productCodeChangeStopwatch.Reset();
                        this.productCodeChangeStopwatch.Start();
                        // Holds the product type and target software version now; the outcome,
                        // error and duration are added on completion.
                        this.reportData = new ReportData(Resources.Feature_DisplayName)
                        {
                            ProductType = this.model.CurrentProductType,
                            NewFirmwareVersion = newDataPackage.SoftwareVersion
                        };

                        IDataPackageDownload softwareUpdater = this.model.GetDataPackageDownload();
                        IPreferences preferences = this.model.GetPreferences();
                        
                        this.view.ShowProductCodeChangeDialog(newDataPackage, softwareUpdater, preferences);
                    }
                    finally
                    {
                        this.model.RestoreEvents();
                    }
                },
                scheduler);
        }

        /// <summary>
        /// GetDataPackages only starts an asynchronous load, so AdjustInstalledDataPackagesView
        /// runs before the new list has arrived.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            this.view.ClearInstalledDataPackagesFilters();
            this.view.ClearInstalledDataPackages();
            this.GetDataPackages();
            this.view.AdjustInstalledDataPackagesView();
        }

        /// <summary>
        /// Requests every available version rather than only the latest; the More link stays hidden
        /// until the request ends in a fault.
        /// </summary>
        public void OnLoadAllSoftwareVersionsClick()
        {
            // Captured by the continuation, which fills it with the fault message for the label's
            // tooltip.
            string toolTipText = string.Empty;

            this.view.SetMoreLinkVisible(false);
            this.view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            this.view.SetInformationPictureBoxVisible(true);
            this.view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfDataPackages);
            this.view.SetInformationLabelVisible(true);
            this.view.SetInformationLabelToolTipText(toolTipText);
            TaskScheduler scheduler = this.view.CreateTaskScheduler();
            this.GetAllAvailableDataPackagesAsyncContinuationTask = this.model.GetAllAvailableDataPackagesAsync().ContinueWith(
                t =>
                {
                    if (t.IsFaulted)
                    {
                        Exception ex = ExceptionUtility.ExtractOriginalException(t.Exception);
                        toolTipText = ex.Message;
                        Tracer<DeltaProductCodeChangePresenter>.WriteError(ex);
                    }

                    // A cancelled load returns without touching the view, so the searching picture
                    // and label stay shown.
                    if (t.IsCanceled)
                    {
                        return;
                    }

                    if (t.IsFaulted)
                    {
                        // After a fault the More link is made visible again and the previous
                        // package list in the view is left as it was.
                        this.view.SetMoreLinkVisible(true);
                        this.view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                        this.view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                        this.view.SetInformationLabelToolTipText(toolTipText);
                        return;
                    }

                    this.view.SetInformationPictureBoxVisible(false);

                    this.dataPackages = t.Result;
                    // Materialised once so the information label counts and the view both get the
                    // same snapshot.
                    IEnumerable<DataPackage> matchingPackages = this.GetMatchingDataPackages().ToArray();
                    this.UpdateInformationLabelText(matchingPackages.ToArray());
                    this.view.AvailableDataPackages = matchingPackages;
                    this.view.SetDataPackages(matchingPackages);
                },
                scheduler);
        }

        public void HandleProductCodeChangeCompleted(Exception error)
        {
            this.productCodeChangeStopwatch.Stop();

            // A null error is the only success case.
            bool productCodeChangeSucceeded = error == null;

            // Outcome picks both the identifier and the description string; the error may be null
            // on success.
            this.reportData.UniqueReportIdentifier = productCodeChangeSucceeded
                                                         ? 46
                                                         : 126;
            this.reportData.UriDescription = productCodeChangeSucceeded ? "Success" : "Failure";
            this.reportData.Error = error;
            this.reportData.OperationDuration = this.productCodeChangeStopwatch.ElapsedMilliseconds;
            
            // The report is sent before any message is shown, whatever the outcome.
            this.model.SendReport(this.reportData);

            if (productCodeChangeSucceeded)
            {
                this.view.ShowSoftwareUpdateSucceeded(Resources.ProductCodeChangeCompletedMessage, true);
            }
            else
            {
                // User aborts product code change and there is no error message
                if (string.IsNullOrEmpty(error.Message))
                {
                    // The abort path reuses ShowSoftwareUpdateSucceeded with false as its second
                    // argument instead of the failure view.
                    this.view.ShowSoftwareUpdateSucceeded(Resources.ProductCodeChangeAborted, false);
                }
                else
                {
                    this.view.ShowSoftwareUpdateFailed(Resources.ProductCodeChangeFailedMessage, error);
                }
               
            }
        }

        /// <summary>
        /// Keeps packages whose software version is supported and not older than the product's
        /// current version; with current version 2.0 and packages 1.9, 2.0 and 2.1, only 2.0 and
        /// 2.1 remain. When the policy allows older packages, the full stored list is returned
        /// unfiltered instead.
        /// </summary>
        private IEnumerable<DataPackage> GetMatchingDataPackages()
        {
            if (this.dataPackages == null)
            {
                // Before any load has stored a list, callers get an empty list rather than null.
                return new List<DataPackage>();
            }

            // Only product type, code and software version are filled in, because only the
            // software version is compared below.
            var currentDataPackage = new DataPackageInfo(
                this.model.CurrentProductType,
                this.model.CurrentProductCode,
                this.model.CurrentSoftwareVersion,
                null,
                null,
                null,
                DataPackageOnlineAvailability.Available);
            bool canUseOlder = this.model.DataPackagesPolicyCanUseOlderPackages();

            IList<DataPackage> matchingPackages = this.dataPackages.Where(
                d => DataPackageUtility.IsSupportedSoftwareVersion(d.GetDataPackageInfo().SoftwareVersion)
                     && (DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) == SoftwareVersionCompareResult.FirstVersionIsGreater
                         || DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) == SoftwareVersionCompareResult.VersionsAreEqual)).ToList();

            return canUseOlder ? this.dataPackages : matchingPackages;
        }

        /// <summary>
        /// Shows the searching indicator, then fills the view from the model's offline package list
        /// on the view's scheduler.
        /// </summary>
        private void LoadOfflineDataPackages()
        {
            TaskScheduler scheduler = this.view.CreateTaskScheduler();

            this.view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            this.view.SetInformationPictureBoxVisible(true);
            this.view.SetInformationLabelText(Resources.Browser_SearchingLocalContent);
            this.view.SetInformationLabelVisible(true);
            this.view.SetInformationLabelToolTipText(string.Empty);
            this.GetOfflineDataPackagesAsyncContinuationTask = this.model.GetOfflineAvailableDataPackagesAsync().ContinueWith(
                t =>
                    {
                        // On a fault the picture stays visible with the failure bitmap, while the
                        // success path hides it; dataPackages keeps its previous value.
                        if (t.IsFaulted)
                        {
                            Exception ex = ExceptionUtility.ExtractOriginalException(t.Exception);
                            Tracer<DeltaProductCodeChangePresenter>.WriteError(ex);
                            this.view.SetInformationLabelText(Resources.Browser_SearchingLocalContentError);
                            this.view.SetInformationLabelToolTipText(ex.Message);
                            this.view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                            return;
                        }

                        if (t.IsCanceled)
                        {
                            return;
                        }

                        this.view.SetInformationPictureBoxVisible(false);

                        // A null result is stored as an empty read-only list, so dataPackages is
                        // non-null after any successful load.
                        this.dataPackages = t.Result ?? new List<DataPackage>().AsReadOnly();
                        IEnumerable<DataPackage> matchingPackages = this.GetMatchingDataPackages();
                        this.UpdateInformationLabelText(matchingPackages.ToArray());
                        this.view.AvailableDataPackages = matchingPackages;
                        this.view.SetDataPackages(matchingPackages);
                    },
                scheduler);
        }

        /// <summary>
        /// Loads the latest online packages and, if that request faults, falls back to the offline
        /// list.
        /// </summary>
        private void LoadOnlineDataPackages()
        {
            TaskScheduler scheduler = this.view.CreateTaskScheduler();

            this.view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            this.view.SetInformationPictureBoxVisible(true);
            this.view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackages);
            this.view.SetInformationLabelVisible(true);
            this.view.SetInformationLabelToolTipText(string.Empty);
            this.GetLatestAvailableDataPackagesAsyncContinuationTask = this.model.GetLatestAvailableDataPackagesAsync().ContinueWith(
                t =>
                    {
                        if (t.IsFaulted)
                        {
                            Exception ex = ExceptionUtility.ExtractOriginalException(t.Exception);
                            Tracer<DeltaProductCodeChangePresenter>.WriteError(ex);
                            this.view.SetInformationLabelToolTipText(ex.Message);
                            this.view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                            this.view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                            // Fallback to local packages; the label keeps the online error text
                            // because UpdateInformationLabelText is not called, and a fault or
                            // cancellation here only logs or returns.
                            this.GetOfflineDataPackagesAsyncContinuationTask = this.model.GetOfflineAvailableDataPackagesAsync().ContinueWith(
                                offlineTask =>
                                {
                                    if (offlineTask.IsFaulted)
                                    {
                                        Exception offlineException = ExceptionUtility.ExtractOriginalException(offlineTask.Exception);
                                        Tracer<DeltaProductCodeChangePresenter>.WriteError(offlineException);
                                        return;
                                    }

                                    if (offlineTask.IsCanceled)
                                    {
                                        return;
                                    }

                                    this.dataPackages = offlineTask.Result ?? new List<DataPackage>().AsReadOnly();
                                    IEnumerable<DataPackage> matchingPackages = this.GetMatchingDataPackages();
                                    this.view.AvailableDataPackages = matchingPackages;
                                    this.view.SetDataPackages(matchingPackages);
                                },
                                scheduler);

                            return;
                        }

                        if (t.IsCanceled)
                        {
                            return;
                        }

                        this.view.SetInformationPictureBoxVisible(false);

                        this.dataPackages = t.Result ?? new List<DataPackage>().AsReadOnly();
                        IEnumerable<DataPackage> filteredDataPackages = this.GetMatchingDataPackages().ToArray();
                        this.UpdateInformationLabelText(filteredDataPackages.ToArray());
                        // The More link is shown only after a successful online load, letting the
                        // user ask for all software versions.
                        this.view.SetMoreLinkVisible(true);
                        this.view.AvailableDataPackages = filteredDataPackages;
                        this.view.SetDataPackages(filteredDataPackages);
                    },
                scheduler);
        }

        /// <summary>
        /// Yields true only when the model's request runs to completion; a fault or cancellation
        /// yields false. The captured local is written by the first continuation and read by the
        /// second, which starts only after the first has finished.
        /// </summary>
        private Task<Boolean> GetUpdateMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            var isMandatoryFilesExist = false;
            this.GetUpdateMandatoryFilesAsyncContinuationTask = this.model.GetUpdatedMandatoryFilesAsync(dataPackageInfo).ContinueWith(
                t =>
                    {
                        if (t.IsFaulted)
                        {
                            Exception ex = ExceptionUtility.ExtractOriginalException(t.Exception);
                            Tracer<DeltaProductCodeChangePresenter>.WriteError(ex);
                            isMandatoryFilesExist = false;
                            return;
                        }

                        if (t.IsCanceled)
                        {
                            isMandatoryFilesExist = false;
                            return;
                        }

                        isMandatoryFilesExist = true;
                    });

            return this.GetUpdateMandatoryFilesAsyncContinuationTask.ContinueWith(t => isMandatoryFilesExist);
        }

        private void UpdateInformationLabelText(ICollection<DataPackage> dps)
        {
            if (this.model.ApplicationNetworkMode.IsOnlineMode)
            {
                // Online text gets the total count and the count with OnlineStatus Available; with
                // five packages of which two are available, the format receives 5 and 2.
                int localonlinePackage = dps.Count(dp => dp.OnlineStatus == OnlineStatus.Available);
                int count = dps.Count();
                string information = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Browser_InformationLabelFormatOnlineMode,
                    count,
                    localonlinePackage);
                this.view.SetInformationLabelText(information);
            }
            else
            {
                // Offline text gets only the total count.
                string information = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Browser_InformationLabelFormatOfflineMode,
                    dps.Count());
                this.view.SetInformationLabelText(information);
            }
        }

        private void OnAutomaticUpdateChanged(object sender, System.EventArgs e)
        {
            // The setting is persisted to the model first, and turning it off leaves the current
            // list in place.
            this.model.AutoUpdateList = this.view.AutomaticUpdate;

            // A reload happens only when the option is on and a product is connected.
            if (this.view.AutomaticUpdate && this.model.IsProductConnected())
            {
                this.UpdateInstalledDataPackagesView();
            }
        }

        private void OnDataPackageSelectionChanged(object sender, System.EventArgs e)
        {
            // Start is enabled exactly while a package is selected.
            this.view.StartEnabled = this.view.SelectedDataPackage != null;
        }

        /// <summary>
        /// Resets the view to its starting state after a connection or network mode change,
        /// reloading packages only when automatic update is on and a product is connected.
        /// </summary>
        private void SetDefaultView()
        {
            this.UpdateCurrentPropertiesView();

            // refresh installed data packages lists
            this.view.ClearInstalledDataPackagesFilters();
            // Update is enabled only while a product is connected.
            this.view.UpdateEnabled = this.model.IsProductConnected();
            this.view.ClearInstalledDataPackages();

            // refresh available data packages list
            this.view.SetInformationPictureBoxVisible(false);
            this.view.SetInformationLabelVisible(false);
            this.view.SetMoreLinkVisible(false);

            if (this.view.AutomaticUpdate && this.model.IsProductConnected())
            {
                this.UpdateInstalledDataPackagesView();
            }
        }

        private void InitializeView()
        {
            this.view.AutomaticUpdate = this.model.AutoUpdateList;
        }

        private void UpdateCurrentPropertiesView()
        {
            this.view.CurrentProductCode = this.model.CurrentProductCode;
            this.view.CurrentSoftwareVersion = this.model.CurrentSoftwareVersion;
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // Connection and network mode changes lead to the same reset.
            this.SetDefaultView();
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.SetDefaultView();
        }
    }
}
