/*
 * The presenter of the Delta recovery plug-in: it lists the data packages of the selected product
 * type (online, else from the local folders), starts the recovery dialog for the chosen one, and
 * reports how the recovery ended; after the other families' recovery presenters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DeltaRecovery.Properties;
using Nokia.CareSuite.PlugIns.DeltaRecovery.Utility;
using Nokia.CareSuite.PlugIns.ProductSelection;
using DataPackage = Nokia.CareSuite.PlugIns.DataPackageAccess.DataPackage;

namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    internal sealed class DeltaRecoveryPresenter : IActivatable
    {
        private readonly IDeltaRecoveryView view;
        private readonly IDeltaRecoveryModel model;
        private readonly Stopwatch recoveryStopwatch = new Stopwatch();
        private ReportData reportData;

        public DeltaRecoveryPresenter(IDeltaRecoveryView view, IDeltaRecoveryModel model)
        {
            this.view = view;
            this.model = model;
            this.reportData = new ReportData(Resources.Feature_DisplayName);
            this.view.AutomaticUpdate = this.model.AutoUpdateList;
        }

        /// <summary>
        /// Gets the task that shows the last loaded package list.
        /// </summary>
        internal Task DataPackagesTask { get; private set; }

        /// <summary>
        /// Gets the task that starts the recovery dialog.
        /// </summary>
        internal Task RecoveryTask { get; private set; }

        public void Activate()
        {
            this.model.ApplicationNetworkModeChanged += this.HandleNetworkModeChanged;
            this.model.SelectedProductSelectedProductTypeChanged += this.HandleSelectedProductTypeChanged;
            this.model.ConnectionChanged += this.HandleConnectionChanged;
            this.view.AutomaticUpdateChanged += this.HandleAutomaticUpdateChanged;
            this.view.DataPackageSelectionChanged += this.HandleDataPackageSelectionChanged;
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
            this.model.ApplicationNetworkModeChanged -= this.HandleNetworkModeChanged;
            this.model.SelectedProductSelectedProductTypeChanged -= this.HandleSelectedProductTypeChanged;
            this.model.ConnectionChanged -= this.HandleConnectionChanged;
            this.view.AutomaticUpdateChanged -= this.HandleAutomaticUpdateChanged;
            this.view.DataPackageSelectionChanged -= this.HandleDataPackageSelectionChanged;
        }

        /// <summary>
        /// Lists the data packages of the selected product type: the latest online ones where the
        /// network can be used (the local ones when that fails), else the local ones.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            if (string.IsNullOrEmpty(this.model.GetCurrentProductType()))
            {
                this.view.ShowErrorDialog(Resources.OpenProductSelectionNeeded);
                return;
            }

            this.view.ClearInstalledDataPackagesFilters();
            this.view.ClearInstalledDataPackages();
            this.view.StartEnabled = false;
            this.view.SetMoreLinkVisible(false);
            bool online = this.model.IsOnlineModeAndNetworkAvailable;
            this.ShowSearching(online ? Resources.Browser_ReceivingOnlineListOfLatestDataPackages : Resources.Browser_SearchingLocalContent);
            this.LoadDataPackages(online ? this.model.GetLatestAvailableDataPackagesAsync() : this.model.GetOfflineAvailableDataPackagesAsync(), online);
        }

        /// <summary>
        /// Lists all the data packages of the product type that the online services have.
        /// </summary>
        public void OnLoadAllSoftwareVersionsClick()
        {
            this.view.SetMoreLinkVisible(false);
            this.ShowSearching(Resources.Browser_ReceivingOnlineListOfDataPackages);
            this.LoadDataPackages(this.model.GetAllAvailableDataPackagesAsync(), true);
        }

        /// <summary>
        /// Starts the recovery with the selected data package; a package whose mandatory files are
        /// not yet downloaded gets them first.
        /// </summary>
        public void StartRecovery()
        {
            var selected = this.view.SelectedDataPackage;
            if (selected == null)
            {
                return;
            }

            var uiScheduler = this.view.CreateTaskScheduler();
            var dataPackageInfo = selected.GetDataPackageInfo();
            var infoTask = selected.OnlineStatus == OnlineStatus.OnlineNoXml
                ? this.model.GetUpdatedMandatoryFilesAsync(dataPackageInfo)
                : Task.Factory.StartNew(() => dataPackageInfo);
            this.RecoveryTask = infoTask.ContinueWith(
                t =>
                {
                    if (t.IsFaulted)
                    {
                        var exception = ExceptionUtility.ExtractOriginalException(t.Exception);
                        Tracer<DeltaRecoveryPresenter>.WriteError(exception);
                        this.view.ShowErrorDialog(exception.Message);
                        return;
                    }

                    this.model.SuppressEvents();
                    try
                    {
                        this.recoveryStopwatch.Reset();
                        this.recoveryStopwatch.Start();
                        this.reportData = new ReportData(Resources.Feature_DisplayName)
                        {
                            ProductType = this.model.GetCurrentProductType(),
                            NewFirmwareVersion = t.Result.SoftwareVersion
                        };
                        this.view.ShowRecoveryDialog(t.Result, this.model.GetDataPackageDownload(), this.model.GetPreferences());
                    }
                    finally
                    {
                        this.model.RestoreEvents();
                    }
                },
                uiScheduler);
        }

        /// <summary>
        /// Reports how the recovery dialog ended (report 46 on success, 126 on failure) and shows it.
        /// </summary>
        public void HandleRecoveryCompleted(Exception error)
        {
            this.recoveryStopwatch.Stop();
            bool success = error == null;
            this.reportData.UniqueReportIdentifier = success ? 46 : 126;
            this.reportData.UriDescription = success ? "Success" : "Failure";
            this.reportData.Error = error;
            this.reportData.OperationDuration = this.recoveryStopwatch.ElapsedMilliseconds;
            this.model.SendReport(this.reportData);

            if (success)
            {
                this.view.ShowSoftwareUpdateSucceeded(Resources.RecoveryCompletedMessage, true);
            }
            else
            {
                this.view.ShowSoftwareUpdateFailed(Resources.RecoveryFailedMessage, error);
            }
        }

        /// <summary>
        /// Where the data packages policy allows no older packages, only the newest software
        /// version of each product code stays.
        /// </summary>
        private IEnumerable<DataPackage> GetSelectableDataPackages(IEnumerable<DataPackage> dataPackages)
        {
            var packages = (dataPackages ?? Enumerable.Empty<DataPackage>()).ToList();
            if (this.model.DataPackagesPolicyCanUseOlderPackages())
            {
                return packages;
            }

            return packages.Where(p => !packages.Any(other => other.ProductCode == p.ProductCode
                && DataPackageUtility.CompareSoftwareVersions(other.SoftwareVersion, p.SoftwareVersion) == SoftwareVersionCompareResult.FirstVersionIsGreater)).ToList();
        }

        private void LoadDataPackages(Task<ReadOnlyCollection<DataPackage>> task, bool online)
        {
            var uiScheduler = this.view.CreateTaskScheduler();
            this.DataPackagesTask = task.ContinueWith(
                t =>
                {
                    if (t.IsCanceled)
                    {
                        return;
                    }

                    if (t.IsFaulted)
                    {
                        var exception = ExceptionUtility.ExtractOriginalException(t.Exception);
                        Tracer<DeltaRecoveryPresenter>.WriteError(exception);
                        this.view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                        this.view.SetInformationLabelText(online ? Resources.Browser_ReceivingOnlineListOfLatestDataPackagesError : Resources.Browser_SearchingLocalContentError);
                        this.view.SetInformationLabelToolTipText(exception.Message);
                        if (online)
                        {
                            // The local packages are listed when the online list can't be had.
                            this.LoadDataPackages(this.model.GetOfflineAvailableDataPackagesAsync(), false);
                        }

                        return;
                    }

                    var packages = this.GetSelectableDataPackages(t.Result).ToArray();
                    this.view.SetInformationPictureBoxVisible(false);
                    this.view.SetInformationLabelText(online
                        ? string.Format(Resources.Browser_InformationLabelFormatOnlineMode, packages.Length, packages.Count(p => p.OnlineStatus == OnlineStatus.Available))
                        : string.Format(Resources.Browser_InformationLabelFormatOfflineMode, packages.Length));
                    this.view.SetMoreLinkVisible(online);
                    this.view.AvailableDataPackages = packages;
                    this.view.SetDataPackages(packages);
                    this.view.AdjustInstalledDataPackagesView();
                },
                uiScheduler);
        }

        private void ShowSearching(string text)
        {
            this.view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            this.view.SetInformationPictureBoxVisible(true);
            this.view.SetInformationLabelText(text);
            this.view.SetInformationLabelToolTipText(string.Empty);
            this.view.SetInformationLabelVisible(true);
        }

        /// <summary>
        /// Clears the list after a change of product type, connection or network mode, and lists
        /// the packages again where the list updates itself.
        /// </summary>
        private void SetDefaultView()
        {
            bool productTypeSelected = !string.IsNullOrEmpty(this.model.GetCurrentProductType());
            this.view.ClearInstalledDataPackagesFilters();
            this.view.ClearInstalledDataPackages();
            this.view.StartEnabled = false;
            this.view.UpdateEnabled = productTypeSelected;
            this.view.EnableUsbDeadPhoneRecovery(this.model.CanStartRecovery());
            this.view.SetInformationPictureBoxVisible(false);
            this.view.SetInformationLabelVisible(false);
            this.view.SetMoreLinkVisible(false);
            if (this.view.AutomaticUpdate && productTypeSelected)
            {
                this.UpdateInstalledDataPackagesView();
            }
        }

        private void HandleAutomaticUpdateChanged(object sender, System.EventArgs e)
        {
            this.model.AutoUpdateList = this.view.AutomaticUpdate;
        }

        /// <summary>
        /// Start is offered while a package is selected and the phone can be recovered.
        /// </summary>
        private void HandleDataPackageSelectionChanged(object sender, System.EventArgs e)
        {
            this.view.StartEnabled = this.view.SelectedDataPackage != null && this.model.CanStartRecovery();
        }

        private void HandleNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.SetDefaultView();
        }

        private void HandleSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            this.SetDefaultView();
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            this.SetDefaultView();
        }
    }
}
