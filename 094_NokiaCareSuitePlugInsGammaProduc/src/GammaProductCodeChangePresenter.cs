/*
 * Connects a view with a model to change a product's code: it loads data package lists online or
 * offline, filters them against the connected product's software version, shows them, and opens
 * the change dialog for the selected package. Each asynchronous model call is followed by a
 * continuation on a scheduler taken from the view, so view updates run there; the internal task
 * properties expose these continuations. Activate attaches model and view event handlers and
 * Deactivate removes them; connection or network mode changes reset the view and may reload
 * packages. The dataPackages field is shared by all load paths and the filter, and reportData with
 * the stopwatch carries state from ChangeProductCode to HandleProductCodeChangeCompleted.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.Properties;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    /// <summary>
    /// Implements IActivatable so its event handlers are attached only between Activate and
    /// Deactivate; the constructor only syncs the auto-update setting into the view.
    /// </summary>
    internal sealed class GammaProductCodeChangePresenter : IActivatable
    {
        private readonly IGammaProductCodeChangeView view;
        private readonly IGammaProductCodeChangeModel model;

        /// <summary>
        /// Replaced by a fresh instance each time the dialog continuation in ChangeProductCode
        /// runs; HandleProductCodeChangeCompleted fills in the outcome and sends it. The
        /// constructor's instance is the one used if completion is reported before any dialog
        /// continuation has run.
        /// </summary>
        private ReportData reportData;
        /// <summary>
        /// Reset and started just before the dialog is shown and stopped on completion, so the
        /// reported duration covers the dialog and the change itself, not the mandatory file check.
        /// </summary>
        private Stopwatch productCodeChangeStopwatch;
        /// <summary>
        /// Last list received by any load path, unfiltered. It stays null until a load succeeds,
        /// and GetMatchingDataPackages returns an empty list while it is null.
        /// </summary>
        private ReadOnlyCollection<DataPackage> dataPackages;

        /// <summary>
        /// InitializeView runs before Activate attaches AutomaticUpdateChanged, so any change event
        /// the view raises from that first assignment is not written back to the model.
        /// </summary>
        public GammaProductCodeChangePresenter(IGammaProductCodeChangeView view, IGammaProductCodeChangeModel model)
        {
            this.view = view;
            this.model = model;

            InitializeView();

            productCodeChangeStopwatch = new Stopwatch();
            reportData = new ReportData(Resources.Feature_DisplayName);
        }

        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Each of these properties is overwritten on every new request, so it always refers to the
        /// most recent continuation of its kind, letting code in the same assembly observe or wait
        /// on the view-side work.
        /// </summary>
        internal Task GetLatestAvailableDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetOfflineDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetAllAvailableDataPackagesAsyncContinuationTask { get; private set; }

        internal Task GetUpdateMandatoryFilesAsyncContinuationTask { get; private set; }

        internal Task ProductCodeChangeContinuationTask { get; private set; }


        /// <summary>
        /// Handlers are attached before model.Activate, so events the model raises while activating
        /// already reach them. Calling Activate twice without Deactivate would attach every handler
        /// twice, since event += adds duplicates.
        /// </summary>
        public void Activate()
        {
            model.ApplicationNetworkModeChanged += HandleNetworkModeChanged;
            view.AutomaticUpdateChanged += OnAutomaticUpdateChanged;
            model.ConnectionChanged += HandleConnectionChanged;
            view.DataPackageSelectionChanged += OnDataPackageSelectionChanged;
            model.Activate();
        }

        /// <summary>
        /// The model is deactivated before the handlers are removed, so events it raises while
        /// deactivating are still handled.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
            model.ApplicationNetworkModeChanged -= HandleNetworkModeChanged;
            view.AutomaticUpdateChanged -= OnAutomaticUpdateChanged;
            model.ConnectionChanged -= HandleConnectionChanged;
            view.DataPackageSelectionChanged -= OnDataPackageSelectionChanged;
        }

        /// <summary>
        /// The online path falls back to the offline list itself when the online request faults, so
        /// this choice is made only once per call.
        /// </summary>
        public void GetDataPackages()
        {
            if (model.ApplicationNetworkMode.IsOnlineMode)
                LoadOnlineDataPackages();
            else
            {
                LoadOfflineDataPackages();
            }
        }

        /// <summary>
        /// Returns without doing anything when no package is selected. Otherwise the dialog
        /// continuation is chained either on a trivial task or, for packages online without XML, on
        /// the mandatory file check, so the check always finishes before the dialog opens.
        /// </summary>
        public void ChangeProductCode()
        {
            var selectedDataPackage = view.SelectedDataPackage == null ? null : view.SelectedDataPackage.GetDataPackageInfo();
            if (selectedDataPackage == null) return;
            var uiScheduler = view.CreateTaskScheduler();

            // Placeholder antecedent that lets both branches share one continuation; its false
            // result is never read.
            Task task = Task.Factory.StartNew(() => false);


            if (view.SelectedDataPackage.OnlineStatus == CareSuite.PlugIns.DataPackageAccess.OnlineStatus.OnlineNoXml)
            {
                Task<bool> tempTask = GetUpdateMandatoryFilesAsync(selectedDataPackage);
                // Replaces the captured selectedDataPackage before the dialog continuation reads
                // it. The dialog task is chained on this task, so the rebuilt info is always in
                // place first. When the mandatory files are found, availability becomes AvailableNoXml.
                // Otherwise it becomes NotFound.
                task = tempTask.ContinueWith(t =>
                {
                    bool isMandatoryFileExist = t.Result;
                    selectedDataPackage = new DataPackageInfo(selectedDataPackage.ProductType,
                                                              selectedDataPackage.ProductCode,
                                                              selectedDataPackage.SoftwareVersion,
                                                              selectedDataPackage.VariantVersion,
                                                              selectedDataPackage.VariantDescription,
                                                              selectedDataPackage.VplPath,
                                                              isMandatoryFileExist
                                                                  ? DataPackageOnlineAvailability.AvailableNoXml
                                                                  : DataPackageOnlineAvailability.NotFound);
                });
            }

            // Runs on the view's scheduler even if the antecedent faulted, since no continuation
            // options are given. Model events are suppressed while the report is prepared and the
            // dialog shown, and the finally block restores them even if showing the dialog throws.
            ProductCodeChangeContinuationTask = task.ContinueWith(t =>
                                                                      {

                                                                          try
                                                                          {
                                                                              model.SuppressEvents();

                                                                              productCodeChangeStopwatch.Reset();
                                                                              productCodeChangeStopwatch.Start();

                                                                              // The report records the connected product type and
                                                                              // the target software version now; outcome, error
                                                                              // and duration are added on completion.
                                                                              reportData = new ReportData(Resources.Feature_DisplayName)
                                                                                               {
                                                                                                   ProductType = model.CurrentProductType,
                                                                                                   NewFirmwareVersion = selectedDataPackage.SoftwareVersion
                                                                                               };

                                                                              var downloader = model.GetDataPackageDownload();
                                                                              var preferences = model.GetPreferences();

                                                                              view.ShowProductCodeChangeDialog(selectedDataPackage, downloader, preferences);
                                                                          }
                                                                          finally
                                                                          {
                                                                              model.RestoreEvents();
                                                                          }
                                                                      },
                    uiScheduler);
        }

        /// <summary>
        /// AdjustInstalledDataPackagesView runs right after GetDataPackages starts its asynchronous
        /// load, before the new list arrives.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            view.ClearInstalledDataPackagesFilters();
            view.ClearInstalledDataPackages();
            GetDataPackages();
            view.AdjustInstalledDataPackagesView();
        }

        /// <summary>
        /// Requests every available package rather than only the latest ones. The indicator is
        /// shown first and the more link hidden so it cannot be clicked again while the request
        /// runs.
        /// </summary>
        public void OnLoadAllSoftwareVersionsClick()
        {
            // Captured by the continuation, which replaces it with the exception message when the
            // request faults.
            string toolTipText = string.Empty;
            view.SetMoreLinkVisible(false);
            view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfDataPackages);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(toolTipText);

            var uiScheduler = view.CreateTaskScheduler();

            GetAllAvailableDataPackagesAsyncContinuationTask = model.GetAllAvailableDataPackagesAsync().ContinueWith(t =>
                                                                                          {
                                                                                              // A fault is logged before the cancellation check,
                                                                                              // though a task cannot be both faulted and canceled,
                                                                                              // so at most one of these branches applies.
                                                                                              if (t.IsFaulted)
                                                                                              {
                                                                                                  var exception = t.Exception.ExtractOriginalException();
                                                                                                  toolTipText = exception.Message;
                                                                                                  Tracer<GammaProductCodeChangePresenter>.WriteError(exception);
                                                                                              }

                                                                                              if (t.IsCanceled)
                                                                                              {
                                                                                                  // On cancellation the searching indicator and text
                                                                                                  // stay as they were.
                                                                                                  return;
                                                                                              }

                                                                                              if (t.IsFaulted)
                                                                                              {
                                                                                                  // On failure the more link is shown again and the
                                                                                                  // previous package list in the view is left
                                                                                                  // unchanged.
                                                                                                  view.SetMoreLinkVisible(true);
                                                                                                  view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                                                                                                  view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                                                                                                  view.SetInformationLabelToolTipText(toolTipText);
                                                                                              }
                                                                                              else
                                                                                              {
                                                                                                  view.SetInformationPictureBoxVisible(false);
                                                                                                  // Replaces the shared list with the full result,
                                                                                                  // then displays only what GetMatchingDataPackages
                                                                                                  // lets through.
                                                                                                  dataPackages = t.Result;

                                                                                                  var packagesToBeDisplayed = GetMatchingDataPackages().ToArray();

                                                                                                  UpdateInformationLabelText(packagesToBeDisplayed.ToArray());
                                                                                                  view.AvailableDataPackages = packagesToBeDisplayed;
                                                                                                  view.SetDataPackages(packagesToBeDisplayed);
                                                                                              }
                                                                                          }, uiScheduler);       
        }

        /// <summary>
        /// Called when the change finishes; a null error means success. The stopwatch is stopped
        /// first so the reported duration excludes report sending and the message display.
        /// </summary>
        public void HandleProductCodeChangeCompleted(Exception error)
        {
            productCodeChangeStopwatch.Stop();
            bool success = error == null;
            // Success and failure each map to one fixed identifier and description.
            reportData.UniqueReportIdentifier = success ? 46 : 126;
            reportData.UriDescription = success ? "Success" : "Failure";
            reportData.Error = error;
            reportData.OperationDuration = productCodeChangeStopwatch.ElapsedMilliseconds;
            model.SendReport(reportData);


            if (success)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.ProductCodeChangeCompletedMessage, true);
            }
            else
            {
                // A failure with an empty message is treated as an abort and reported through
                // ShowSoftwareUpdateSucceeded with false, instead of the failure message with the
                // exception.
                if (string.IsNullOrEmpty(error.Message))
                {
                    view.ShowSoftwareUpdateSucceeded(Resources.ProductCodeChangeAborted, false);
                }
                else
                {
                    view.ShowSoftwareUpdateFailed(Resources.ProductCodeChangeFailedMessage, error);
                }
            }
        }

        /// <summary>
        /// Keeps packages whose software version is supported and is equal to or greater than the
        /// connected product's version. With versions A &lt; B &lt; C and current B, packages A, B
        /// and C yield B and C. When the policy allows older packages, the full unfiltered list is
        /// returned instead, including unsupported versions.
        /// </summary>
        private IEnumerable<DataPackage> GetMatchingDataPackages()
        {
            if (dataPackages == null)
                return new List<DataPackage>();
            // Only the software version of this info is read by the filter; the other fields are
            // placeholders for the constructor.
            var currentDataPackage = new DataPackageInfo(model.CurrentProductType,
                                                         model.CurrentProductCode,
                                                         model.CurrentSoftwareVersion,
                                                         null,
                                                         null,
                                                         null,
                                                         DataPackageOnlineAvailability.NotAvailable);

            // The policy is read before filtering, and the filtered list is built even when the
            // policy makes it unused.
            bool policyCanUseOlderPackages = model.DataPackagesPolicyCanUseOlderPackages();

            IList<DataPackage> matchingDataPackages = dataPackages.Where(
                d =>
                    {
                        return DataPackageUtility.IsSupportedSoftwareVersion(d.GetDataPackageInfo().SoftwareVersion)
                               &&
                               (DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) ==
                                SoftwareVersionCompareResult.FirstVersionIsGreater ||
                                DataPackageUtility.CompareSoftwareVersions(d.GetDataPackageInfo().SoftwareVersion, currentDataPackage.SoftwareVersion) ==
                                SoftwareVersionCompareResult.VersionsAreEqual);
                    }).ToList();

            if (!policyCanUseOlderPackages)
                return matchingDataPackages;

            return dataPackages;
        }

        /// <summary>
        /// Loads locally available packages. The indicator and search text are set before the
        /// request so they show while it runs.
        /// </summary>
        private void LoadOfflineDataPackages()
        {
            var uiScheduler = view.CreateTaskScheduler();

            view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_SearchingLocalContent);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(string.Empty);

            GetOfflineDataPackagesAsyncContinuationTask = model.GetOfflineAvailableDataPackagesAsync().ContinueWith(
                t =>
                    {
                        // On failure the indicator switches to the failed image and the exception
                        // message becomes the tooltip; the list shown before is kept.
                        if (t.IsFaulted)
                        {
                            var exception = t.Exception.ExtractOriginalException();
                            Tracer<GammaProductCodeChangePresenter>.WriteError(exception);

                            view.SetInformationLabelText(Resources.Browser_SearchingLocalContentError);
                            view.SetInformationLabelToolTipText(exception.Message);
                            view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                        }
                        else if (!t.IsCanceled)
                        {
                            view.SetInformationPictureBoxVisible(false);
                            // A null result is treated as an empty list, so the filter and counts
                            // always get a collection.
                            dataPackages = t.Result ?? new List<DataPackage>().AsReadOnly();
                            var packagesToBeDisplayed = GetMatchingDataPackages();
                            UpdateInformationLabelText(packagesToBeDisplayed.ToArray());
                            view.AvailableDataPackages = packagesToBeDisplayed;
                            view.SetDataPackages(packagesToBeDisplayed);
                        }
                    }, uiScheduler);
        }

        /// <summary>
        /// Loads the latest online packages; if that request faults, a second request for offline
        /// packages follows so the view still gets a list.
        /// </summary>
        private void LoadOnlineDataPackages()
        {
            var scheduler = view.CreateTaskScheduler();

            view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            view.SetInformationPictureBoxVisible(true);
            view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackages);
            view.SetInformationLabelVisible(true);
            view.SetInformationLabelToolTipText(string.Empty);

            GetLatestAvailableDataPackagesAsyncContinuationTask = model.GetLatestAvailableDataPackagesAsync().ContinueWith(
                t =>
                    {
                        if (t.IsFaulted)
                        {
                            Exception exception = t.Exception.ExtractOriginalException();
                            Tracer<GammaProductCodeChangePresenter>.WriteError(exception);

                            view.SetInformationLabelToolTipText(exception.Message);
                            view.SetInformationLabelText(Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError);
                            view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);

                            // The offline fallback overwrites the offline continuation property.
                            // It does not update the information label, so the online error text
                            // stays while the offline list is shown.
                            GetOfflineDataPackagesAsyncContinuationTask =
                                model.GetOfflineAvailableDataPackagesAsync().ContinueWith(
                                    t1 =>
                                        {
                                            // A fault in the fallback is only logged; the error
                                            // already shown refers to the online request.
                                            if (t1.IsFaulted)
                                            {
                                                Exception faultedException = t1.Exception.ExtractOriginalException();
                                                Tracer<GammaProductCodeChangePresenter>.WriteError(faultedException);
                                            }
                                            else if (!t1.IsCanceled)
                                            {
                                                dataPackages = t1.Result ?? new List<DataPackage>().AsReadOnly();
                                                IEnumerable<DataPackage> matchingDataPackages = GetMatchingDataPackages();
                                                view.AvailableDataPackages = matchingDataPackages;
                                                view.SetDataPackages(matchingDataPackages);
                                            }
                                        },
                                    scheduler);
                        }
                        else if (!t.IsCanceled)
                        {
                            view.SetInformationPictureBoxVisible(false);
                            dataPackages = t.Result ?? new List<DataPackage>().AsReadOnly();
                            var packagesToBeDisplayed = GetMatchingDataPackages().ToArray();
                            UpdateInformationLabelText(packagesToBeDisplayed.ToArray());
                            // The more link is shown only after the latest online list arrives,
                            // letting the user ask for all versions.
                            view.SetMoreLinkVisible(true);
                            view.AvailableDataPackages = packagesToBeDisplayed;
                            view.SetDataPackages(packagesToBeDisplayed);
                        }
                    }, scheduler);
        }

        /// <summary>
        /// The returned task yields true whenever the model's task completes without fault or
        /// cancellation, whatever its own result. A fault is logged and observed here, so the
        /// returned task itself does not fault on a failed download.
        /// </summary>
        private Task<bool> GetUpdateMandatoryFilesAsync(DataPackageInfo dataPackageInfo)
        {
            // Captured by the first continuation and read by the second, which runs only after the
            // first ends, so the returned value is the one just set.
            bool isMandatoryFilesExist = false;
            GetUpdateMandatoryFilesAsyncContinuationTask = model.GetUpdatedMandatoryFilesAsync(dataPackageInfo).ContinueWith(
                t =>
                    {
                        if (t.IsFaulted)
                        {
                            var exception = t.Exception.ExtractOriginalException();
                            Tracer<GammaProductCodeChangePresenter>.WriteError(exception);
                            isMandatoryFilesExist = false;
                        }
                        else if (t.IsCanceled)
                        {
                            isMandatoryFilesExist = false;
                        }
                        else
                        {
                            isMandatoryFilesExist = true;
                        }
                    });


            return GetUpdateMandatoryFilesAsyncContinuationTask.ContinueWith(t => isMandatoryFilesExist);
        }

        /// <summary>
        /// In online mode the text gets the total count and the count of packages whose online
        /// status is Available; 5 packages with 2 Available give the arguments 5 and 2. Offline
        /// mode only shows the total.
        /// </summary>
        private void UpdateInformationLabelText(ICollection<DataPackage> dps)
        {
            if (model.ApplicationNetworkMode.IsOnlineMode)
            {
                int matchesCount = dps.Count(dp => dp.OnlineStatus == OnlineStatus.Available);
                int totalCount = dps.Count();
                string infoLabelText = string.Format(Resources.Browser_InformationLabelFormatOnlineMode, totalCount, matchesCount);
                view.SetInformationLabelText(infoLabelText);
            }
            else
            {
                string infoLabelText =
                    string.Format(Resources.Browser_InformationLabelFormatOfflineMode, dps.Count());
                view.SetInformationLabelText(infoLabelText);
            }
        }

        /// <summary>
        /// Writes the view's checkbox state back to the model whenever the user changes it.
        /// </summary>
        private void OnAutomaticUpdateChanged(object sender, System.EventArgs e)
        {
            model.AutoUpdateList = view.AutomaticUpdate;
        }

        /// <summary>
        /// Start is enabled exactly when a package is selected, so ChangeProductCode normally sees
        /// a selection.
        /// </summary>
        private void OnDataPackageSelectionChanged(object sender, System.EventArgs e)
        {
            view.StartEnabled = view.SelectedDataPackage != null;
        }

        /// <summary>
        /// Resets the view after a connection or network mode change: current product values
        /// refreshed, filters and list cleared, indicator, label and more link hidden. Updating is
        /// enabled only for a connected product.
        /// </summary>
        private void SetDefaultView()
        {
            UpdateCurrentPropertiesView();
            view.ClearInstalledDataPackagesFilters();
            view.UpdateEnabled = model.IsProductConnected();
            view.ClearInstalledDataPackages();
            view.SetInformationPictureBoxVisible(false);
            view.SetInformationLabelVisible(false);
            view.SetMoreLinkVisible(false);

            // The list is reloaded automatically only when automatic update is on and a product is
            // connected; otherwise it stays empty until requested.
            if (view.AutomaticUpdate && model.IsProductConnected())
            {
                UpdateInstalledDataPackagesView();
            }
        }

        /// <summary>
        /// Only the auto-update setting is copied here; the rest of the view is set when a
        /// connection or network mode event arrives.
        /// </summary>
        private void InitializeView()
        {
            view.AutomaticUpdate = model.AutoUpdateList;
        }

        /// <summary>
        /// Shows the code and software version the model reports for the connected product, which
        /// GetMatchingDataPackages also compares against.
        /// </summary>
        private void UpdateCurrentPropertiesView()
        {
            view.CurrentProductCode = model.CurrentProductCode;
            view.CurrentSoftwareVersion = model.CurrentSoftwareVersion;
        }

        /// <summary>
        /// Any connection change resets the view regardless of the event's content.
        /// </summary>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
             SetDefaultView();
        }

        /// <summary>
        /// A network mode change resets the view, and a reload through GetDataPackages then picks
        /// the online or offline path for the new mode.
        /// </summary>
        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            SetDefaultView();
        }
    }
}
