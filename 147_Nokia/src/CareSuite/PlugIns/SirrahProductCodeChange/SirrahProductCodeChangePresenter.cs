/*
 * Drives the product code change screen: it lists the data packages that fit the connected phone
 * and starts a product code change for the one the user picks. Activate wires view and model
 * events to handlers that reset the screen and reload the list. Package lists load from the model
 * on background tasks, and the results are handled on the view's UI scheduler so the view can be
 * updated. ChangeProductCode starts the timer and builds the report data that
 * HandleProductCodeChangeCompleted later stops, fills in and sends, so the two must be called in
 * that order for a meaningful report.
 */
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Utility;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    internal sealed class SirrahProductCodeChangePresenter : IActivatable
    {
        /// <summary>
        /// The view gets all screen updates, and its task scheduler is used to return to the UI
        /// thread after each model task.
        /// </summary>
        private readonly ISirrahProductCodeChangeView view;
        private readonly ISirrahProductCodeChangeModel model;

        /// <summary>
        /// Report for the latest product code change. ChangeProductCode replaces it and
        /// HandleProductCodeChangeCompleted fills in the outcome and sends it.
        /// </summary>
        private ReportData reportData;

        // create stop watch for report data.
        private Stopwatch productCodeChangeStopwatch;
        
        /// <summary>
        /// Last package list received from the model, online or offline. It stays null until a load
        /// succeeds, and GetMatchingDataPackages filters it.
        /// </summary>
        private ReadOnlyCollection<DataPackage> dataPackages;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProductCodeChangePresenter"/> class.
        /// </summary>
        /// <param name="view">Presenter will use method from the view.</param>
        /// <param name="model">Presenter will use method from the model.</param>
        public SirrahProductCodeChangePresenter(ISirrahProductCodeChangeView view, ISirrahProductCodeChangeModel model)
        {
            // Both collaborators are stored before InitializeView, which reads the model and
            // writes to the view.
            this.view = view;
            this.model = model;
            InitializeView();

            // initialize stop watch
            productCodeChangeStopwatch = new Stopwatch();
            // Placeholder report, so HandleProductCodeChangeCompleted has an object to fill even
            // if ChangeProductCode never ran.
            reportData = new ReportData(Properties.Resources.Feature_DisplayName);
        }

        /// <summary>
        /// This is just for Unit Test. We can test using overall task with interval.
        /// </summary>
        internal Task GetLatestAvailableDataPackagesAsyncContinuationTask { get; private set; }

        /// <summary>
        /// This is just for Unit Test. We can test using overall task with interval.
        /// </summary>
        internal Task GetOfflineDataPackagesAsyncContinuationTask { get; private set; }

        /// <summary>
        /// This is just for Unit Test. We can test using overall task with interval.
        /// </summary>
        internal Task GetAllAvailableDataPackagesAsyncContinuationTask { get; private set; }

        /// <summary>
        /// This is just for Unit Test. We can test using overall task with interval.
        /// </summary>
        internal Task GetUpdateMandatoryFilesAsyncContinuationTask { get; private set; }

        /// <summary>
        /// This is just for Unit Test. We can test using overall task with interval.
        /// </summary>
        internal Task ProductCodeChangeContinuationTask { get; private set; }

        #region IActivatable Members

        /// <summary>
        /// Activates presenter.
        /// </summary>
        public void Activate()
        {
            // Handlers are attached before model.Activate, so any events the model raises while
            // activating are handled here.
            model.ApplicationNetworkModeChanged += HandleNetworkModeChanged;
            view.AutomaticUpdateChanged += OnAutomaticUpdateChanged;
            model.ConnectionChanged += HandleConnectionChanged;
            view.DataPackageSelectionChanged += OnDataPackageSelectionChanged;
            model.RefurbishAvailableChanged += HandleModelRefurbishAvailableChanged;

            // The model is activated only after every handler is attached.
            model.Activate();
        }

        /// <summary>
        /// Deactivates presenter.
        /// </summary>
        public void Deactivate()
        {
            // The model is deactivated before the handlers are detached.
            model.Deactivate();

            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            view.AutomaticUpdateChanged -= OnAutomaticUpdateChanged;
            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            model.ConnectionChanged -= HandleConnectionChanged;
            view.DataPackageSelectionChanged -= OnDataPackageSelectionChanged;
            model.RefurbishAvailableChanged -= HandleModelRefurbishAvailableChanged;

            model.Deactivate();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets data packages from model depending on network mode.
        /// </summary>
        public void GetDataPackages()
        {
            // The current network mode decides the source: online reads the latest packages from
            // the network, offline reads the local ones.
            if (model.ApplicationNetworkMode.IsOnlineMode)
            {
                LoadOnlineDataPackages();
            }
            else
            {
                LoadOfflineDataPackages();
            }
        }

        /// <summary>
        /// Change the product code of the connected phone.
        /// </summary>
        public void ChangeProductCode()
        {
            // GetDataPackageInfo is called only when a package is selected. With no selection the
            // method returns and nothing starts.
            var selectedDataPackage = view.SelectedDataPackage == null ? null : view.SelectedDataPackage.GetDataPackageInfo();
            if (selectedDataPackage == null)
            {
                return;
            }

            // We can't display dialog in task, so we need to take UI scheduler and provide it to ContinueWith for onSuccessTask
            var uiTaskScheduler = view.CreateTaskScheduler();
            // Already-running placeholder task, so the dialog step below can always be chained
            // with ContinueWith, whether or not a mandatory files fetch is needed.
            Task dummyTask = Task.Factory.StartNew(() => false);

            // A package marked OnlineNoXml first needs its mandatory files fetched. The dialog
            // waits until that fetch ends.
            if (view.SelectedDataPackage.OnlineStatus == OnlineStatus.OnlineNoXml)
            {
                dummyTask = GetUpdateMandatoryFilesAsync(selectedDataPackage)
                                    .ContinueWith(t =>
                                    {
                                        // True only when the fetch neither faulted nor was
                                        // canceled (see GetUpdateMandatoryFilesAsync).
                                        var isMandatoryFilesExist = t.Result;
                                        // The captured selectedDataPackage is replaced by a copy
                                        // whose availability shows the fetch result:
                                        // AvailableNoXml on success, NotFound otherwise. The
                                        // dialog continuation runs after this one and sees the
                                        // replaced value.
                                        selectedDataPackage =
                                            new DataPackageInfo(
                                                selectedDataPackage.ProductType,
                                                selectedDataPackage.ProductCode,
                                                selectedDataPackage.SoftwareVersion,
                                                selectedDataPackage.VariantVersion,
                                                selectedDataPackage.VariantDescription,
                                                selectedDataPackage.VplPath,
                                                isMandatoryFilesExist
                                                    ? DataPackageOnlineAvailability.AvailableNoXml
                                                    : DataPackageOnlineAvailability.NotFound);
                                    });
            }

            // Runs on the UI scheduler because the dialog has to be shown from the UI thread.
            ProductCodeChangeContinuationTask = dummyTask
                .ContinueWith(t =>
                {
                    try
                    {
                        // Model events are held back while the dialog is prepared and shown. The
                        // finally block restores them even if any step throws.
                        model.SuppressEvents();

                        //start stop watch when product code change process is started.
                        productCodeChangeStopwatch.Reset();
                        // Reset, then Start, so the measured time covers only this change and not
                        // earlier runs. HandleProductCodeChangeCompleted stops the stopwatch.
                        productCodeChangeStopwatch.Start();

                        //update report information about software version during product code change process
                        reportData = new ReportData(Properties.Resources.Feature_DisplayName)
                        {
                            ProductType = model.CurrentProductType,
                            NewFirmwareVersion = selectedDataPackage.SoftwareVersion
                        };

                        var dataPackageDownload = model.GetDataPackageDownload();
                        var preferences = model.GetPreferences();

                        // The dialog gets the chosen package together with the model's download
                        // object and preferences.
                        view.ShowProductCodeChangeDialog(selectedDataPackage, dataPackageDownload, preferences);
                    }
                    finally
                    {
                        // Runs whether or not the dialog call succeeded, so events are never left
                        // suppressed.
                        model.RestoreEvents();
                    }

                }, uiTaskScheduler);
        }

        /// <summary>
        /// Update the DataPackage list of installed DataPackages.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            // Filters and the old list are cleared before the reload, so stale entries aren't
            // shown while the load runs.
            view.ClearInstalledDataPackagesFilters();
            view.ClearInstalledDataPackages();
            // Only starts the load. The list is filled later in a continuation, so
            // AdjustInstalledDataPackagesView runs before the new packages arrive.
            GetDataPackages();
            view.AdjustInstalledDataPackagesView();
        }

        /// <summary>
        /// Method handles the OnLoadAll link click event.
        /// </summary>
        public void OnLoadAllSoftwareVersionsClick()
        {
            // Captured by the continuation below, which sets it to the fault message before
            // showing it as tooltip text.
            var errorMessage = string.Empty;

            // The More link is hidden while the full list loads. On failure the continuation shows
            // it again so the user can retry.
            view.SetMoreLinkVisible(false);
            view.SetInformationPictureBoxBitmap(Properties.Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfDataPackages);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(errorMessage);

            // We can't update UI from task, so we need to take UI scheduler and provide it to ContinueWith for success task
            var uiTaskScheduler = view.CreateTaskScheduler();

            // Asks for every available software version, not only the latest. The continuation
            // handles the result on the UI scheduler.
            GetAllAvailableDataPackagesAsyncContinuationTask = model.GetAllAvailableDataPackagesAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    // The original exception is taken out of the task's wrapper exception, so the
                    // real message reaches the tooltip and the trace.
                    var exception = ExceptionUtility.ExtractOriginalException(t.Exception);

                    errorMessage = exception.Message;

                    Tracer<SirrahProductCodeChangePresenter>.WriteError(exception);
                }

                // A canceled load returns without changing the view.
                if (t.IsCanceled)
                {
                    return;
                }

                if (t.IsFaulted)
                {
                    view.SetMoreLinkVisible(true);
                    view.SetInformationPictureBoxBitmap(Properties.Resources.SearchingDataPackagesFailed);
                    view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                    view.SetInformationLabelToolTipText(errorMessage);
                    return;
                }

                view.SetInformationPictureBoxVisible(false);

                // On success the full result replaces the stored list before it is filtered for
                // the connected phone.
                dataPackages = t.Result;

                // Materialized once, so the label count and the view both use the same filtered
                // array.
                var matchingDataPackages = GetMatchingDataPackages().ToArray();
                UpdateInformationLabelText(matchingDataPackages.ToArray());

                view.AvailableDataPackages = matchingDataPackages;
                view.SetDataPackages(matchingDataPackages);

            }, uiTaskScheduler);
        }

        /// <summary>
        /// Called when the product code change ends. A null error means success, an error with an
        /// empty message means the user canceled, and any other error means failure. Each case is
        /// reported and then shown to the user.
        /// </summary>
        public void HandleProductCodeChangeCompleted(Exception error)
        {
            // Stopping here ends the span started in ChangeProductCode, so OperationDuration
            // covers the whole change.
            productCodeChangeStopwatch.Stop();
            var successful = error == null;
            // The report identifier and description are chosen from the same success flag: success
            // gives one pair, and cancel or failure give the other.
            reportData.UniqueReportIdentifier = successful ? 46 : 126;
            reportData.UriDescription = successful ? "Success" : "Failure";
            reportData.Error = error;
            reportData.OperationDuration = productCodeChangeStopwatch.ElapsedMilliseconds;
            // The report is sent before any result dialog is shown, so sending doesn't wait for
            // the user to close a dialog.
            model.SendReport(reportData);

            // call summary dialog form
            if (successful)
            {
                // succeeded
                view.ShowSoftwareUpdateSucceeded(Properties.Resources.ProductCodeChangeCompletedMessage, true);
            }
            else
            {
                // An error with no message counts as a cancel, and the user gets the aborted
                // message instead of the failure dialog.
                if (string.IsNullOrEmpty(error.Message))
                {
                    // cancelled 
                    view.ShowSoftwareUpdateSucceeded(Properties.Resources.ProductCodeChangeAborted, false);
                }

                else
                {
                    // failed 
                    view.ShowSoftwareUpdateFailed(Properties.Resources.ProductCodeChangeFailedMessage, error);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the packages that fit the connected phone. When no list is stored it returns an
        /// empty list. Otherwise it keeps packages with a supported software version that is equal
        /// to or greater than the phone's current one. If policy allows older packages, it returns
        /// the whole stored list unfiltered.
        /// </summary>
        private IEnumerable<DataPackage> GetMatchingDataPackages()
        {
            if (dataPackages == null)
            {
                return new List<DataPackage>();
            }

            // Holds the phone's current product type, code and software version, used as the
            // baseline for the version comparison.
            var currentDataPackage = new DataPackageInfo(
                model.CurrentProductType,
                model.CurrentProductCode,
                model.CurrentSoftwareVersion);

            var canUseOlderPackages = model.DataPackagesPolicyCanUseOlderPackages();
            // Example: with the current version as baseline, a package that
            // CompareSoftwareVersions reports as greater or equal is kept, and one reported as
            // older is dropped.
            var candidateDataPackages =
                dataPackages
                    .Where(d =>
                    DataPackageUtility.IsSupportedSoftwareVersion(d.GetDataPackageInfo().SoftwareVersion)
                    && (DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) == SoftwareVersionCompareResult.FirstVersionIsGreater
                        || DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) == SoftwareVersionCompareResult.VersionsAreEqual))
                    .ToList();

            // Without permission to downgrade, only the filtered candidates are returned.
            if (!canUseOlderPackages)
            {
                return candidateDataPackages;
            }

            // All DataPackages are valid if we can use older SW (downgrade)
            return dataPackages;
        }

        /// <summary>
        /// Loads DataPackages from local database to our list.
        /// </summary>
        private void LoadOfflineDataPackages()
        {
            // The scheduler is taken before the task starts so the continuation can update the
            // view on the UI thread.
            var uiTaskScheduler = view.CreateTaskScheduler();
            view.SetInformationPictureBoxBitmap(Properties.Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_SearchingLocalContent);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(string.Empty);

            // Local packages are searched in the background. A fault shows an error label and
            // tooltip and keeps the previous list.
            GetOfflineDataPackagesAsyncContinuationTask = model.GetOfflineAvailableDataPackagesAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var exception = ExceptionUtility.ExtractOriginalException(t.Exception);

                    Tracer<SirrahProductCodeChangePresenter>.WriteError(exception);
                    view.SetInformationLabelText(Resources.Browser_SearchingLocalContentError);
                    view.SetInformationLabelToolTipText(exception.Message);
                    view.SetInformationPictureBoxBitmap(Properties.Resources.SearchingDataPackagesFailed);
                    return;
                }

                if (t.IsCanceled)
                {
                    return;
                }

                view.SetInformationPictureBoxVisible(false);

                // A null result becomes an empty read-only list, so GetMatchingDataPackages and
                // the counts never see null.
                dataPackages = t.Result ?? (new List<DataPackage>()).AsReadOnly();

                // This sequence is not copied to an array, so the label count and the view each
                // enumerate it.
                var matchingDataPackages = GetMatchingDataPackages();
                UpdateInformationLabelText(matchingDataPackages.ToArray());

                view.AvailableDataPackages = matchingDataPackages;
                view.SetDataPackages(matchingDataPackages);

            }, uiTaskScheduler);
        }

        /// <summary>
        /// Loads the latest online packages. If that fails, it shows the online error and falls
        /// back to the local packages.
        /// </summary>
        private void LoadOnlineDataPackages()
        {
            var scheduler = view.CreateTaskScheduler();
            view.SetInformationPictureBoxBitmap(Properties.Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackages);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(string.Empty);

            // The online request and its offline fallback both use the same UI scheduler for their
            // continuations.
            GetLatestAvailableDataPackagesAsyncContinuationTask = model.GetLatestAvailableDataPackagesAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var exception = ExceptionUtility.ExtractOriginalException(t.Exception);

                    Tracer<SirrahProductCodeChangePresenter>.WriteError(exception);

                    // The error tooltip, label and icon are set before the fallback starts and are
                    // left as they are afterwards.
                    view.SetInformationLabelToolTipText(exception.Message);
                    view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                    view.SetInformationPictureBoxBitmap(Properties.Resources.SearchingDataPackagesFailed);

                    // Fallback: the local packages are loaded so the user still has a list after
                    // the online request fails. A fault or cancel here is only traced or ignored.
                    GetOfflineDataPackagesAsyncContinuationTask = model.GetOfflineAvailableDataPackagesAsync().ContinueWith(t1 =>
                           {
                               if (t1.IsFaulted)
                               {
                                   var offlineException = ExceptionUtility.ExtractOriginalException(t1.Exception);
                                   Tracer<SirrahProductCodeChangePresenter>.WriteError(offlineException);
                                   return;
                               }

                               if (t1.IsCanceled)
                               {
                                   return;
                               }

                               // Unlike the primary path, the fallback doesn't update the
                               // information label text, so the online error message stays
                               // visible.
                               dataPackages = t1.Result ?? (new List<DataPackage>()).AsReadOnly();
                               var matchingDataPackages = GetMatchingDataPackages();
                               view.AvailableDataPackages = matchingDataPackages;
                               view.SetDataPackages(matchingDataPackages);

                           }, scheduler);

                    // Returns so the success steps below don't run with a faulted result.
                    return;
                }

                if (t.IsCanceled)
                {
                    return;
                }

                view.SetInformationPictureBoxVisible(false);

                // A null online result becomes an empty list, as in the offline path.
                dataPackages = t.Result ?? (new List<DataPackage>()).AsReadOnly();

                var latestDataPackagesMatchingProductCode = GetMatchingDataPackages().ToArray();
                UpdateInformationLabelText(latestDataPackagesMatchingProductCode.ToArray());

                // The More link is shown only after the latest list loads, so the user can then
                // ask for all versions (OnLoadAllSoftwareVersionsClick).
                view.SetMoreLinkVisible(true);

                view.AvailableDataPackages = latestDataPackagesMatchingProductCode;
                view.SetDataPackages(latestDataPackagesMatchingProductCode);

            }, scheduler);
        }

        /// <summary>
        /// Resolves to true only if the model's mandatory files task finishes without a fault or
        /// cancellation. It never faults itself, because the first continuation absorbs errors.
        /// </summary>
        private Task<bool> GetUpdateMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {

            // This shared local is set by the first continuation and read by the second. The
            // second is chained after the first, so it reads the final value.
            bool isMandatoryFilesExist = false;

            // Stored in the test property as well, so the inner task can be awaited on its own.
            GetUpdateMandatoryFilesAsyncContinuationTask = model.GetUpdatedMandatoryFilesAsync(dataPackageInfo).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var exception = ExceptionUtility.ExtractOriginalException(t.Exception);

                    Tracer<SirrahProductCodeChangePresenter>.WriteError(exception);
                    isMandatoryFilesExist = false;
                    return;
                }

                if (t.IsCanceled)
                {
                    isMandatoryFilesExist = false;
                    return;
                }

                isMandatoryFilesExist = true;
            }
            );

            // Turns the task into a Task<bool>. This runs only after the flag above has been set.
            return GetUpdateMandatoryFilesAsyncContinuationTask.ContinueWith(t => isMandatoryFilesExist);

        }

        /// <summary>
        /// Sets the information label from the count of matching packages. Online mode shows the
        /// total and how many are local, and offline mode shows only the total.
        /// </summary>
        private void UpdateInformationLabelText(ICollection<DataPackage> dps)
        {

            // Example: online with 5 matching packages, 2 with Local status: the online format
            // gets 5 as the total and 2 as downloaded.
            if (model.ApplicationNetworkMode.IsOnlineMode)
            {
                // Show the total number of DataPackage records in the repository and the number of currently matching DataPackage records.

                // Used those that were downloaded
                var downloaded = dps.Count(dp => dp.OnlineStatus == OnlineStatus.Local);

                // Used those avaliable online and including downloaded
                var total = dps.Count();

                var informationLabelText = string.Format(
                    Resources.Browser_InformationLabelFormatOnlineMode,
                    total,
                    downloaded);

                view.SetInformationLabelText(informationLabelText);
                return;
            }

            // Offline mode has no online status to split by, so the format gets only the count.
            var informationLabelTextOffliveMode =
                string.Format(
                    Resources.Browser_InformationLabelFormatOfflineMode,
                    // Used those were downloaded, and avaliable
                    dps.Count());

            view.SetInformationLabelText(informationLabelTextOffliveMode);
        }

        private void OnAutomaticUpdateChanged(object sender, global::System.EventArgs e)
        {
            // The user's choice is stored in the model so it stays in effect for later loads.
            model.AutoUpdateList = view.AutomaticUpdate;

            // Reloads only when turned on and a phone is connected. Turning it off leaves the
            // current list in place.
            if (view.AutomaticUpdate && model.IsProductConnected())
            {
                // If auto-update list is enabled and a device is connected, look up the connected device and update the list
                UpdateInstalledDataPackagesView();
            }

        }

        private void OnDataPackageSelectionChanged(object sender, global::System.EventArgs e)
        {
            // A cleared selection is ignored, so the model only hears about real package
            // selections.
            if (view.SelectedDataPackage != null)
            {
                model.HandleDataPackageSelectionChanged(this, new DataPackageEventArgs(view.SelectedDataPackage.GetDataPackageInfo()));
            }
        }

        /// <summary>
        /// Resets the screen to its idle state, refreshes the current code and version shown, and
        /// loads packages again when auto-update is on and a phone is connected.
        /// </summary>
        private void SetDefaultView()
        {
            UpdateCurrentPropertiesView();

            view.ClearInstalledDataPackagesFilters();
            // Updating is enabled only while a phone is connected.
            view.UpdateEnabled = model.IsProductConnected();
            view.ClearInstalledDataPackages();
            view.SetInformationPictureBoxVisible(false);
            view.SetInformationLabelVisible(false);
            view.SetMoreLinkVisible(false);

            // only start getting software version list installed in device if auto-list is enabled and device is connected
            if (view.AutomaticUpdate && model.IsProductConnected())
            {
                UpdateInstalledDataPackagesView();
            }
        }

        /// <summary>
        /// The start button follows the model's refurbish availability, and the model's error
        /// message is passed to the view with it.
        /// </summary>
        private void HandleModelRefurbishAvailableChanged(
            object sender,
            RefurbishAvailableChangedEventArgs e)
        {
            view.SetStartButtonState(e.RefurbishAvailable);
            view.ShowAvailabilityErrorMessage(e.AvailabilityErrorMessage);
        }

        /// <summary>
        /// Runs from the constructor, before Activate attaches the AutomaticUpdateChanged handler,
        /// so setting the view here doesn't go through OnAutomaticUpdateChanged.
        /// </summary>
        private void InitializeView()
        {
            view.AutomaticUpdate = model.AutoUpdateList;
        }

        private void UpdateCurrentPropertiesView()
        {
            // Copies the phone's current values from the model to the view.
            view.CurrentProductCode = model.CurrentProductCode;
            view.CurrentSoftwareVersion = model.CurrentSoftwareVersion;
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // A connection change can mean a different or no phone, so the whole view is reset.
            SetDefaultView();
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // A network mode change switches between online and offline sources, so the view is
            // reset and, if allowed, reloaded from the new source.
            SetDefaultView();
        }
        
        #endregion
    }
}
