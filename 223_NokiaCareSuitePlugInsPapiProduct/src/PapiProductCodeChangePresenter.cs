/*
 * Drives the product code change screen: it moves data between a view and a model, runs one
 * product code change through a progress dialog, and keeps the list of installed data packages in
 * step with product, network and download events. Activate attaches the view, model and download
 * manager handlers, and Deactivate detaches them, but Deactivate refuses while a change is
 * running. ChangeProductCode builds the model's ProductCodeChange object and shows the dialog. The
 * dialog's Load starts the download, the download-completed handler checks cancel, charger and
 * battery, and then starts the change. The completion handler reports the result.
 * productCodeChangeCanceled, completedEventRaised and the wait handle are shared between the
 * cancel prompt and the download completion so that each run reports its outcome once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Generic;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.Reporting.ProductReport;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.Firmware;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    /// <summary>
    /// Processes logic related to the PAPI Product Code Change view.
    /// </summary>
    internal sealed class PapiProductCodeChangePresenter : IActivatable
    {
        #region Private Static Fields

        /// <summary>
        /// Mapping of EnumFirmwareUpdateRecoveryUserActionType to the user interaction dialog titles.
        /// </summary>
        private static readonly Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string> UserInteractionDialogTitles;

        /// <summary>
        /// Mapping of EnumFirmwareUpdateRecoveryUserActionType to the user interaction dialog messages.
        /// </summary>
        private static readonly Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string> UserInteractionDialogMessages;

        #endregion

        #region Private Fields

        /// <summary>
        /// PAPI Product Code Change Model.
        /// </summary>
        private readonly IPapiProductCodeChangeModel model;

        /// <summary>
        /// PAPI Product Code Change View.
        /// </summary>
        private readonly IPapiProductCodeChangeView view;

        /// <summary>
        /// PapiProductCodeChange Preferences.
        /// </summary>
        private readonly ProductCodeChangePreferences productCodeChangePreferences;

        /// <summary>
        /// FiRE manager provider.
        /// </summary>
        private readonly IFiReManager fiReManager;

        /// <summary>
        /// Download manager provider.
        /// </summary>
        private readonly IDownloadManager downloadManager;

        /// <summary>
        /// FiRe reporting instance provider.
        /// </summary>
        private readonly IFiReReporting fiReReporting;

        /// <summary>
        /// Indicates whether product code change was canceled.
        /// </summary>
        private bool productCodeChangeCanceled;

        /// <summary>
        /// Indicates whether product code change completed event was raised.
        /// </summary>
        private bool completedEventRaised;

        /// <summary>
        /// Wait handle used to synchronize when product code change was cancelled.
        /// </summary>
        private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);

        /// <summary>
        /// Indicates whether the product is connected.
        /// </summary>
        private bool productConnected;

        /// <summary>
        /// Represents a variable that indicates that the product code change was started and is not finished yet.
        /// </summary>
        private bool productCodeChangeOngoing;

        /// <summary>
        /// Provider for data-package download.
        /// </summary>
        private readonly IDataPackageDownload dataPackageDownload;

        /// <summary>
        /// Provider for information about this application.
        /// </summary>
        private readonly IApplicationInfo applicationInfo;

        #endregion

        #region Static Constructor

        /// <summary>
        /// Fills the two lookup tables once per type. Both tables use the same keys, so a dialog
        /// always gets a title and a message for the same case. Several action types share one
        /// text. For example, RNDIS_RECOVERY_SETUP reuses the second connection-error text and
        /// PAPI_VASCOV2_FAILED_ABOVEMAXLIMIT reuses the VASCO text.
        /// </summary>
        static PapiProductCodeChangePresenter()
        {
            // Message text per recovery action. A type missing here gets the PF1KeyMissing message
            // through GetUserInteractionDialogMessage, so adding a type to only one table gives a
            // mismatched title and message.
            UserInteractionDialogMessages = new Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string>
                {
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyMissing,
                        Resources.UPDATE_PHONE_REVIVE_CASE2_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_CONNECT_COMPROMISED_TYPE1,
                        Resources.RECOVERY_CONNECTION_ERROR_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_VASCOV2_FAILED,
                        Resources.RECOVERY_VASCO_ERROR_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_CONNECT_COMPROMISED_TYPE2,
                        Resources.RECOVERY_CONNECTION_ERROR2_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_VASCOV2_FAILED_ABOVEMAXLIMIT,
                        Resources.RECOVERY_VASCO_ERROR_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_START,
                        Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_SETUP,
                        Resources.RECOVERY_CONNECTION_ERROR2_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_CODE_DOWNLOAD,
                        Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyRetry,
                        Resources.UPDATE_PHONE_RETRY_PF1_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF3KeyRetry,
                        Resources.UPDATE_PHONE_RETRY_PF3_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyRemove,
                        Resources.UPDATE_PHONE_REMOVE_PF1_MESSAGE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF3KeyRemove,
                        Resources.UPDATE_PHONE_REMOVE_PF3_MESSAGE
                    }
                };

            // Title text per recovery action. Keep its keys identical to the message table so that
            // GetUserInteractionDialogTitle and GetUserInteractionDialogMessage fall back
            // together.
            UserInteractionDialogTitles = new Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string>
                {
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyMissing,
                        Resources.UPDATE_PHONE_REVIVE_CASE2_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_CONNECT_COMPROMISED_TYPE1,
                        Resources.RECOVERY_CONNECTION_ERROR_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_VASCOV2_FAILED,
                        Resources.RECOVERY_VASCO_ERROR_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_CONNECT_COMPROMISED_TYPE2,
                        Resources.RECOVERY_CONNECTION_ERROR2_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PAPI_VASCOV2_FAILED_ABOVEMAXLIMIT,
                        Resources.RECOVERY_VASCO_ERROR_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_START,
                        Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_SETUP,
                        Resources.RECOVERY_CONNECTION_ERROR2_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.RNDIS_RECOVERY_CODE_DOWNLOAD,
                        Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyRetry, Resources.UPDATE_PHONE_RETRY_PF1_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF3KeyRetry, Resources.UPDATE_PHONE_RETRY_PF3_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF1KeyRemove, Resources.UPDATE_PHONE_REMOVE_PF1_TITLE
                    },
                    {
                        EnumFirmwareUpdateRecoveryUserActionType.PF3KeyRemove, Resources.UPDATE_PHONE_REMOVE_PF3_TITLE
                    }
                };
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiProductCodeChangePresenter"/> class.
        /// </summary>
        /// <param name="view">PAPI Product Code Change view provider.</param>
        /// <param name="model">PAPI Product Code Change model provider.</param>
        /// <param name="preferences">PAPI Product Code Change preferences.</param>
        /// <param name="downloadManager">Download manager provider.</param>
        /// <param name="fiReManager">FiRE manager provider.</param>
        /// <param name="fiReReporting">FiRE reporting provider.</param>
        /// <param name="dataPackageDownload">Data-package download provider.</param>
        /// <param name="applicationInfo">Application info provider.</param>
        public PapiProductCodeChangePresenter(
            IPapiProductCodeChangeView view,
            IPapiProductCodeChangeModel model,
            ProductCodeChangePreferences preferences,
            IDownloadManager downloadManager,
            IFiReManager fiReManager,
            IFiReReporting fiReReporting,
            IDataPackageDownload dataPackageDownload,
            IApplicationInfo applicationInfo)
        {
            // view and model are assigned first because PolicySelection, called just below, reads
            // the data package policy through this.model.
            this.view = view;
            this.model = model;
            this.applicationInfo = applicationInfo;

            // The selector's comparer depends on whether the policy allows duplicated paths. When
            // duplicates are not allowed it compares all subjects; otherwise it compares software
            // version only.
            this.view.InstalledDataPackages.DataPackageSelector = this.PolicySelection();
            // Only ChangeProductCode sets this to true, and only for the length of that call.
            // Deactivate throws while it is true.
            this.productCodeChangeOngoing = false;

            // Attached at construction rather than in Activate, and Deactivate does not detach it,
            // so Find Online enablement follows network mode changes for the life of this
            // presenter.
            this.model.ApplicationNetworkModeChanged += this.HandleApplicationNetworkModeChanged;

            this.productCodeChangePreferences = preferences;
            this.downloadManager = downloadManager;
            this.fiReManager = fiReManager;
            this.fiReReporting = fiReReporting;

            this.dataPackageDownload = dataPackageDownload;

            // The default comparer ranks packages by software version against the product.
            // UpdateInstalledDataPackagesView throws if this property is later set to null.
            this.DataPackageComparer = new PapiDataPackageComparer(
                this.model.GetProduct(),
                DataPackageComparisonSubjects.SoftwareVersion);
            // Copies the stored automatic-update preference into the view's check box. After this,
            // OnAutomaticUpdateChanged writes changes back once Activate has subscribed it.
            this.InitializeView();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        public bool ProductConnected
        {
            // Set only by OnPapiStateChanged, from the ready flag of the new state, so it stays
            // false until the model reports a state.
            get { return this.productConnected; }
        }

        /// <summary>
        /// Gets or sets a data package comparer.
        /// </summary>
        internal IComparer<DataPackageInfo> DataPackageComparer { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Activates view and model.
        /// </summary>
        public void Activate()
        {
            // Warns the user when the selector finds duplicate packages while filling the list.
            this.view.InstalledDataPackages.DataPackageSelector.DataPackageDuplicated +=
                this.OnDataPackageDuplicated;

            // Drops traces recorded before activation. OnDownloadCompleted refreshes the list only
            // for downloads whose trace is still present, so stale traces would otherwise cause
            // refreshes.
            DownloadingDataPackagesTracer.Instance.ClearTraces();
            this.view.AutomaticUpdateChanged += this.OnAutomaticUpdateChanged;
            this.model.PapiStateChanged += this.OnPapiStateChanged;
            this.view.DataPackageSelectionChanged += this.OnDataPackageSelectionChanged;
            this.downloadManager.DownloadCompleted += this.OnDownloadCompleted;
            // The model is activated after all handlers are attached, so any state change it
            // raises while activating reaches OnPapiStateChanged and SetDefaultView.
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates view and model.
        /// </summary>
        public void Deactivate()
        {
            // Detaching handlers in the middle of a run would leave the dialog without its cancel
            // and load handling, so deactivation is refused instead.
            if (this.productCodeChangeOngoing)
            {
                throw new InvalidOperationException(Resources.DeactivationWhenProductCodeChangeOngoingMessage);
            }

            // Mirrors Activate handler for handler. The network mode handler attached in the
            // constructor is not part of this pair.
            this.view.InstalledDataPackages.DataPackageSelector.DataPackageDuplicated -=
                this.OnDataPackageDuplicated;

            this.view.AutomaticUpdateChanged -= this.OnAutomaticUpdateChanged;
            this.model.PapiStateChanged -= this.OnPapiStateChanged;
            this.view.DataPackageSelectionChanged -= this.OnDataPackageSelectionChanged;
            this.downloadManager.DownloadCompleted -= this.OnDownloadCompleted;
            this.model.Deactivate();
        }

        /// <summary>
        /// Changes product code.
        /// </summary>
        public void ChangeProductCode()
        {
            // With nothing selected the call does nothing: no dialog, no events and no state
            // change.
            var selectedSourceDataPackage = this.view.InstalledDataPackages.SelectedDataPackage;
            if (selectedSourceDataPackage == null)
            {
                return;
            }

            // Takes the directory two levels above the package file. For VplPath
            // "C:\dl\RM-1\a.vpl", the first call gives "C:\dl\RM-1" and the second gives "C:\dl".
            // Only a package one folder below the download directory therefore matches.
            string packageDirectoryPath =
                Path.GetDirectoryName(Path.GetDirectoryName(selectedSourceDataPackage.VplPath));

            // GetFullPath turns a relative preference into an absolute path so it can be compared
            // with the directory taken from VplPath.
            string downloadedPackagesDirectory =
                Path.GetFullPath(this.productCodeChangePreferences.DataPackagesDownloadPath);

            // A plain case-insensitive string comparison. The two paths must be spelled the same
            // apart from letter case to count as equal.
            bool isStoredInDownloadDataPackagesDirectory =
                string.Compare(
                    packageDirectoryPath,
                    downloadedPackagesDirectory,
                    StringComparison.InvariantCultureIgnoreCase) == 0;

            // Online download needs both a reachable network and the application set to online
            // mode. Either one alone is not enough.
            bool isNetworkAvailable =
                this.model.ApplicationNetworkMode.IsNetworkAvailable
                    && this.model.ApplicationNetworkMode.IsOnlineMode;

            // A copy of the selected package that differs only in availability. It is marked
            // Available only when the package came from the download directory and the network is
            // usable; in every other case it is NotAvailable.
            var dataPackageToDownloadFor = new DataPackageInfo(
                selectedSourceDataPackage.ProductType,
                selectedSourceDataPackage.ProductCode,
                selectedSourceDataPackage.SoftwareVersion,
                selectedSourceDataPackage.VariantVersion,
                selectedSourceDataPackage.VariantDescription,
                selectedSourceDataPackage.VplPath,
                isStoredInDownloadDataPackagesDirectory && isNetworkAvailable
                    ? DataPackageOnlineAvailability.Available
                    : DataPackageOnlineAvailability.NotAvailable);

            // Clears the flag left by a previous run's cancel. Otherwise
            // HandleModelDownloadDataPackageCompleted could skip reporting this run's failure.
            this.completedEventRaised = false;
            this.productCodeChangeOngoing = true;
            try
            {
                // The cancel and load handlers are attached only for this call. The finally block
                // detaches them after Show returns.
                this.view.ProductCodeChangeDialogView.CancelClick += this.OnCancelButtonClick;
                this.view.ProductCodeChangeDialogView.Load += this.OnProductCodeChangeDialogLoad;

                // Model events are suppressed for the run and restored in the finally block, even
                // if creating the change object or showing the dialog throws.
                this.model.SupressEvents();
                // A fresh ProductCodeChange is built for each run from the copied package info,
                // the current product, FiRe reporting and the download provider.
                this.model.ProductCodeChange = new PapiProductCodeChange.ProductCodeChangeDialog.ProductCodeChange(
                    dataPackageToDownloadFor,
                    this.model.GetProduct(),
                    this.fiReReporting,
                    this.dataPackageDownload);

                // These four subscriptions carry the run forward. They handle recovery prompts,
                // the end of the download (which leads to the charger and battery checks),
                // progress updates, and the final result.
                this.model.ProductCodeChange.UserActionRequested += this.HandleModelUserActionRequested;
                this.model.ProductCodeChange.DownloadDataPackageCompleted +=
                    this.HandleModelDownloadDataPackageCompleted;
                this.model.ProductCodeChange.ProgressChanged += this.HandleModelProgressChanged;
                this.model.ProductCodeChange.ProductCodeChangeCompleted += this.OnModelProductCodeChangeCompleted;

                // Initialize runs before Show. The dialog's Load handler then starts the download.
                this.view.ProductCodeChangeDialogView.Initialize();
                this.view.ProductCodeChangeDialogView.Show();
            }
            finally
            {
                // Resetting the flag here lets Deactivate succeed again once the dialog call has
                // returned, whether it ended normally or threw.
                this.productCodeChangeOngoing = false;
                this.model.RestoreEvents();
                this.view.ProductCodeChangeDialogView.CancelClick -= this.OnCancelButtonClick;
                this.view.ProductCodeChangeDialogView.Load -= this.OnProductCodeChangeDialogLoad;
            }
        }

        /// <summary>
        /// Shows online data package dialog.
        /// </summary>
        public void HandleFindOnline()
        {
            // Passes the current product type and software version, so the online dialog searches
            // for packages for the connected product.
            this.view.ShowOnlineDatapackagesDialog(
                this.model.CurrentProductType,
                this.model.CurrentSoftwareVersion,
                this.dataPackageDownload,
                this.fiReManager,
                this.model.GetProduct());
        }

        /// <summary>
        /// Updates view with current installed datapackages.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            // The filters and list are cleared before the comparer check, so even when the method
            // throws, the view shows an empty list.
            this.view.ClearInstalledDataPackagesFilters();
            this.view.InstalledDataPackages.Clear();

            // The filter below cannot rank packages without a comparer.
            if (this.DataPackageComparer == null)
            {
                throw new InvalidOperationException("Please set data package comparer.");
            }

            // Packages are listed when offline, or when online and the policy allows offline
            // packages in online mode. When online without that permission, the list stays empty,
            // but the view is still adjusted.
            if ((this.model.ApplicationNetworkMode.IsOnlineMode &&
                 this.model.DataPackagesPolicy.CanUseOfflinePackagesInOnlineMode)
                || !this.model.ApplicationNetworkMode.IsOnlineMode)
            {
                try
                {
                    // Each package found under the configured search paths is kept or dropped by
                    // the filter below before it is added to the view.
                    this.view.InstalledDataPackages.Add(
                        this.model.GetDataPackages(this.productCodeChangePreferences.DataPackagesSearchPaths).Where(

                        dataPackage =>
                            {
                                // The probe holds only the connected product's type and software
                                // version. The comparer is therefore measuring each package
                                // against the current product state.
                                var dataPackageToCompare = new DataPackageInfo(
                                    this.model.CurrentProductType,
                                    null,
                                    this.model.CurrentSoftwareVersion,
                                    null,
                                    null,
                                    null,
                                    DataPackageOnlineAvailability.NotAvailable);
                                try
                                {
                                    int comparisonFactors = this.DataPackageComparer.Compare(
                                        dataPackage, dataPackageToCompare);
                                    // Keeps packages that the comparer ranks equal to or above the
                                    // probe, and drops those it ranks below.
                                    return comparisonFactors >= 0;
                                }
                                catch (DataPackageCorruptedException)
                                {
                                    // A corrupted package is kept in the list rather than dropped,
                                    // so it stays visible to the user.
                                    return true;
                                }
                            }));
                }
                catch (IOException e)
                {
                    // A file system error while searching is shown as a warning instead of being
                    // passed to the caller.
                    this.view.ShowWarningDialog(e.Message);
                }
            }
            // Runs in every branch that does not throw, including the one where the list was left
            // empty by the network policy.
            this.view.AdjustInstalledDataPackagesView();
        }

        /// <summary>
        /// Indicates whether the policy can use duplicated path.
        /// </summary>
        /// <returns>True if can use duplicated path, otherwise false.</returns>
        public bool DataPackagesPolicyCanUseDuplicatedPath()
        {
            return this.model.DataPackagesPolicyCanUseDuplicatedPath();
        }

        #endregion

        #region Private Static methods

        /// <summary>
        /// Gets a user interaction dialog message.
        /// </summary>
        /// <param name="actionType">One of the <see cref="EnumFirmwareUpdateRecoveryUserActionType"/> values.</param>
        /// <returns>A user interaction dialog message.</returns>
        private static string GetUserInteractionDialogMessage(EnumFirmwareUpdateRecoveryUserActionType actionType)
        {
            // Unknown action types fall back to the PF1KeyMissing message rather than failing the
            // lookup.
            return !UserInteractionDialogMessages.ContainsKey(actionType)
                    ? Resources.UPDATE_PHONE_REVIVE_CASE2_MESSAGE : UserInteractionDialogMessages[actionType];
        }

        /// <summary>
        /// Gets a user interaction dialog title.
        /// </summary>
        /// <param name="actionType">One of the <see cref="EnumFirmwareUpdateRecoveryUserActionType"/> values.</param>
        /// <returns>A user interaction dialog title.</returns>
        private static string GetUserInteractionDialogTitle(EnumFirmwareUpdateRecoveryUserActionType actionType)
        {
            // Uses the same fallback as the message lookup, so an unknown type shows the
            // PF1KeyMissing title and message together.
            return !UserInteractionDialogTitles.ContainsKey(actionType)
                    ? Resources.UPDATE_PHONE_REVIVE_CASE2_TITLE : UserInteractionDialogTitles[actionType];
        }

        /// <summary>
        /// Gets user interaction dialog buttons.
        /// </summary>
        /// <param name="actionType">One of the <see cref="EnumFirmwareUpdateRecoveryUserActionType"/> values.</param>
        /// <returns>One of the <see cref="MessageBoxButtons"/> values.</returns>
        private static MessageBoxButtons GetUserInteractionDialogButtons(
                                                EnumFirmwareUpdateRecoveryUserActionType actionType)
        {
            // Only PF1KeyMissing offers Retry. Every other type shows OK.
            // HandleModelUserActionRequested treats any answer except Cancel as continue, so Retry
            // and OK have the same effect.
            return actionType == EnumFirmwareUpdateRecoveryUserActionType.PF1KeyMissing
                       ? MessageBoxButtons.RetryCancel : MessageBoxButtons.OKCancel;
        }

        #endregion

        #region Private event handlers

        /// <summary>
        /// Called when 'cancel' button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Resetting the handle makes HandleModelDownloadDataPackageCompleted wait at WaitOne
            // until the user has answered. This stops the download result from being acted on
            // while the confirmation is still open.
            this.waitForCancelResultResetEvent.Reset();
            string cancelDownloadConfirmationDialogMessage = Resources.CancelDownloadConfirmationDialog_Message;
            string cancelDownloadConfirmationDialogTitle = Resources.CancelDownloadConfirmationDialog_Title;
            var result = this.view.ProductCodeChangeDialogView.ShowUserInteractionDialog(
                                 cancelDownloadConfirmationDialogMessage,
                                 cancelDownloadConfirmationDialogTitle,
                                 MessageBoxButtons.YesNoCancel);
            // Yes and No both cancel the run. Cancel closes the prompt and lets the run continue
            // with both flags false.
            this.productCodeChangeCanceled = result == DialogResult.Yes || result == DialogResult.No;
            // After a Yes, the completion is reported right here. The flag tells the
            // download-completed handler not to report a second time.
            this.completedEventRaised = result == DialogResult.Yes;
            // The handle is signalled before CancelProductCodeChange runs, so a waiting
            // download-completed handler can go on and see the flags set above.
            this.waitForCancelResultResetEvent.Set();
            switch (result)
            {
                case DialogResult.Yes:
                    // Yes cancels with true and reports a cancelled result at once. The dialog
                    // closes and the result is shown without waiting for the download to stop.
                    this.model.ProductCodeChange.CancelProductCodeChange(true);
                    this.OnModelProductCodeChangeCompleted(this.model, new ProductCodeChangeCompletedEventArgs(null, true));
                    break;

                case DialogResult.No:
                    // No cancels with false and reports nothing here. The download-completed
                    // handler later sees productCodeChangeCanceled and reports the cancellation
                    // once.
                    this.model.ProductCodeChange.CancelProductCodeChange(false);
                    break;
            }
        }

        /// <summary>
        /// Called when product code change dialog is being loaded.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnProductCodeChangeDialogLoad(object sender, EventArgs e)
        {
            // Cancel stays disabled until the first download progress event arrives, which
            // HandleDownloadProgressChanged uses to enable it.
            this.view.ProductCodeChangeDialogView.SetCancelButtonEnabled(false);
            this.view.ProductCodeChangeDialogView.SetProgress(
                                 0, 
                                 Resources.Dialog_SetProgress_Verification,
                                 ProgressType.Normal);

            // The one-shot handler is attached before the download starts so the first progress
            // event cannot be missed.
            this.model.ProductCodeChange.DownloadProgressChanged += this.HandleDownloadProgressChanged;
            this.model.ProductCodeChange.DownloadDataPackageAsync();
        }

        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Detaches itself, so only the first progress event enables Cancel and later events do
            // nothing here.
            this.model.ProductCodeChange.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
            this.view.ProductCodeChangeDialogView.SetCancelButtonEnabled(true);
        }

        /// <summary>
        /// Called when progress has been changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleModelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the model's percentage, text and progress type to the dialog unchanged.
            this.view.ProductCodeChangeDialogView.SetProgress(
                                 e.ProgressPercentage,
                                 e.Message,
                                 e.ProgressType);
        }

        /// <summary>
        /// Called when download data package operation has been completed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleModelDownloadDataPackageCompleted(
                         object sender,
                         DownloadVariantPackageCompletedEventArgs e)
        {
            // Cancel is disabled first so that no new cancel prompt can open while the download
            // result is being acted on.
            this.view.ProductCodeChangeDialogView.SetCancelButtonEnabled(false);
            // The handle starts signalled, so this returns at once unless a cancel confirmation is
            // open. In that case it waits for the user's answer.
            this.waitForCancelResultResetEvent.WaitOne();

            // A cancel from the download itself or from the user's Yes or No both count. The flag
            // is cleared right away so it cannot carry into the next run.
            bool cancelled = e.Cancelled || this.productCodeChangeCanceled;
            this.productCodeChangeCanceled = false;
            // Only a download that succeeded and was not cancelled goes on to the power checks and
            // the change itself.
            if (!cancelled && e.Error == null)
            {
                // Retry checks the charger again, Ignore goes on without it, and Abort cancels and
                // reports a cancelled result. Any other answer also loops back to the check.
                while (!this.model.ProductCodeChange.IsChargerConnected())
                {
                    DialogResult chargerResult = 
                        this.view.ProductCodeChangeDialogView.ShowUserInteractionDialog(
                                 Resources.UPDATE_PHONE_CONNECT_CHARGER_MESSAGE,
                                 Resources.UPDATE_PHONE_CONNECT_CHARGER_TITLE,
                                 MessageBoxButtons.AbortRetryIgnore);
                    if (chargerResult == DialogResult.Abort)
                    {
                        this.model.ProductCodeChange.CancelProductCodeChange(true);
                        this.OnModelProductCodeChangeCompleted(
                            this.model, new ProductCodeChangeCompletedEventArgs(null, true));
                        return;
                    }

                    if (chargerResult == DialogResult.Ignore)
                    {
                        break;
                    }
                }

                // Uses the same Abort, Retry and Ignore handling for battery level. This check
                // runs only after the charger loop has passed or been ignored.
                while (!this.model.ProductCodeChange.IsBatteryLevelEnough())
                {
                    DialogResult batteryResult =
                                 this.view.ProductCodeChangeDialogView.ShowUserInteractionDialog(
                                 Resources.UPDATE_PHONE_CHARGE_MESSAGE,
                                 Resources.UPDATE_PHONE_CHARGE_TITLE,
                                 MessageBoxButtons.AbortRetryIgnore);
                    if (batteryResult == DialogResult.Abort)
                    {
                        this.model.ProductCodeChange.CancelProductCodeChange(true);
                        this.OnModelProductCodeChangeCompleted(
                            this.model, new ProductCodeChangeCompletedEventArgs(null, true));
                        return;
                    }

                    if (batteryResult == DialogResult.Ignore)
                    {
                        break;
                    }
                }

                // Starts the change. Its result arrives through ProductCodeChangeCompleted,
                // handled by OnModelProductCodeChangeCompleted.
                this.model.ProductCodeChange.ChangeProductCodeAsync();
                return;
            }

            // Failure or cancellation is reported here, unless a Yes in OnCancelButtonClick has
            // already reported it. For example, after No: canceled is true and
            // completedEventRaised is false, so a single cancelled result is reported.
            if (this.completedEventRaised == false)
            {
                this.OnModelProductCodeChangeCompleted(
                            this.model, new ProductCodeChangeCompletedEventArgs(e.Error, cancelled));
            }
        }

        /// <summary>
        /// Called when product code chage has completed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnModelProductCodeChangeCompleted(object sender, ProductCodeChangeCompletedEventArgs e)
        {
            // Every caller in this class passes a new args object, so a null here can only come
            // from the model's event.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Success means no error and no cancel. The message below checks cancel before error,
            // so a cancelled run that also has an error shows the cancelled text.
            bool succeeded = e.Error == null && !e.Cancelled;
            // For a failure, the inner exception's message is preferred. For example, an error
            // whose inner exception reads "timeout" produces the failed message formatted with
            // "timeout".
            string message = succeeded
                ? Resources.ProductCodeChangeSucceededMessage
                : e.Cancelled
                    ? Resources.ProductCodeChangeCanceledMessage
                    : string.Format(
                        CultureInfo.InvariantCulture,
                        Resources.ProductCodeChangeFailedMessage,
                        e.Error.InnerException != null ? e.Error.InnerException.Message : e.Error.Message);

            // The report is built and sent before the dialog closes. It carries the previous
            // product code, the success flag and any error.
            ActionReport report = this.model.CreateReport(e.PreviousProductCode, succeeded, e.Error);
            this.model.SendReport(report);

            // The progress dialog closes first, then the result is shown in the main view.
            this.view.ProductCodeChangeDialogView.CloseProductCodeChangeDialog();
            this.view.ShowProductCodeChangeResult(message, succeeded, e.Error);
        }

        /// <summary>
        /// All three lookups use the same action type, so the title, message and buttons match.
        /// Unknown types fall back to the PF1KeyMissing case.
        /// </summary>
        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            string message = GetUserInteractionDialogMessage(e.ActionType);
            string title = GetUserInteractionDialogTitle(e.ActionType);
            var buttons = GetUserInteractionDialogButtons(e.ActionType);
            DialogResult result = this.view.ProductCodeChangeDialogView.ShowUserInteractionDialog(
                                 message,
                                 title,
                                 buttons);
            // Any answer other than Cancel lets the model continue. With RetryCancel or OKCancel,
            // this means Retry or OK.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the selector used to fill the installed list. When duplicated paths are not
        /// allowed, it compares packages on all subjects; otherwise it compares on software version
        /// only and passes false as a second argument.
        /// </summary>
        private DataPackageSelector PolicySelection()
        {
            if (!this.DataPackagesPolicyCanUseDuplicatedPath())
            {
                return new DataPackageSelector(
                    new PapiDataPackageComparer(this.model.GetProduct(), DataPackageComparisonSubjects.All));
            }
            else
            {
                return new DataPackageSelector(new PapiDataPackageComparer(
                    this.model.GetProduct(), DataPackageComparisonSubjects.SoftwareVersion), false);
            }
        }

        /// <summary>
        /// Called when 'update' check box state changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAutomaticUpdateChanged(object sender, EventArgs e)
        {
            // Writes the check box state straight into the preferences object. InitializeView
            // reads this value at construction.
            this.productCodeChangePreferences.AutomaticUpdate = this.view.AutomaticUpdate;
        }

        /// <summary>
        /// Called when the product is connected or disconnected.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Ready counts as connected. The whole default view is then rebuilt from this value.
            this.productConnected = e.NewState.IsReady;
            this.SetDefaultView();
        }

        /// <summary>
        /// Called when data package got duplicated in available data packages list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDataPackageDuplicated(object sender, DataPackageDuplicatedEventArgs e)
        {
            // Builds the header, a blank line, then one path per line. With two duplicates the
            // text is the header, an empty line, path one and path two.
            var message = new StringBuilder(Resources.DuplicatedDataPackageMessage);
            message.Append(Environment.NewLine);
            e.DataPackages.ExecuteForEach(
                dataPackage => message.AppendFormat(
                    CultureInfo.InvariantCulture,
                    "{0}{1}",
                    Environment.NewLine,
                    dataPackage.VplPath));
            this.view.ShowDataPackageWarning(message.ToString());
        }

        /// <summary>
        /// Called when data package got selected in a list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDataPackageSelectionChanged(object sender, EventArgs e)
        {
            // Start requires a selected package. The checks below can only turn it off again,
            // except for the policy exception for an incorrect version.
            var selecteddataPackage = this.view.InstalledDataPackages.SelectedDataPackage;
            bool startEnabled = selecteddataPackage != null;
            // Duplicates block Start only when the policy does not allow duplicated paths.
            if (startEnabled && !this.DataPackagesPolicyCanUseDuplicatedPath())
            {
                bool isDuplicate = this.view.InstalledDataPackages.CheckDataPackageDuplication(
                    selecteddataPackage);

                startEnabled = !isDuplicate;
            }

            if (startEnabled)
            {
                // Reached only for a selected package that passed the duplicate check.
                bool isCorrectVersion = this.model.ValidateDataPackageVersion(selecteddataPackage);

                if (!isCorrectVersion)
                {
                    var message = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0}{1}{2}",
                                    Resources.SelectedDataPackageIncorrectVersionMessage,
                                    Environment.NewLine,
                                    selecteddataPackage.VplPath);

                    this.view.ShowDataPackageWarning(message);
                    // Even with an incorrect version, Start stays enabled when the policy allows
                    // both duplicated paths and older packages. The warning is shown either way.
                    startEnabled =
                        this.DataPackagesPolicyCanUseDuplicatedPath() &&
                        this.model.DataPackagesPolicy.CanShowOlderDatapackages();
                }
            }

            this.view.StartEnabled = startEnabled;
        }

        /// <summary>
        /// Called when a data package download is completed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages.DataPackageInfo.GetDataPackageTrace")]
        private void OnDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Other task types are ignored.
            var downloadTask = e.Task as File4BatchDownloadTask;
            if (downloadTask == null)
            {
                return;
            }

            // Given a value up front so the finally block always has something to pass to
            // RemoveTrace, even when the method returns early.
            object removeTrace = string.Empty;

            try
            {
                // Only tasks whose user state is a pair of package info and file list are handled.
                // Any other state returns without touching the list.
                var userState =
                    downloadTask.UserState as Tuple<DataPackageInfo, ReadOnlyCollection<Nokia.FiRe.Repository.File4>>;
                if (userState == null)
                {
                    return;
                }

                // Once read, this trace is removed in the finally block whether or not the list is
                // refreshed. Each traced download therefore causes at most one refresh.
                removeTrace = userState.Item1.GetDataPackageTrace();

                // Failed or cancelled downloads do not refresh the list, but their trace is still
                // removed.
                if (downloadTask.State != DownloadTaskState.Completed)
                {
                    return;
                }

                var dataPackageInfo = userState.Item1;

                // Only downloads traced since Activate cleared the tracer lead to a refresh.
                if (!DownloadingDataPackagesTracer.Instance.ContainsTrace(removeTrace))
                {
                    return;
                }

                // Without automatic update, the list is not refreshed here.
                if (!this.view.AutomaticUpdate)
                {
                    return;
                }

                string productType = this.model.CurrentProductType;
                // Downloads for another product type are ignored. The type comparison ignores
                // letter case.
                if (!dataPackageInfo.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                // Rebuilds the installed list so the newly downloaded package can appear in it.
                this.UpdateInstalledDataPackagesView();
            }
            finally
            {
                DownloadingDataPackagesTracer.Instance.RemoveTrace(removeTrace);
            }
        }

        /// <summary>
        /// Sets default view depending on a product connection state.
        /// </summary>
        private void SetDefaultView()
        {
            // Refreshes the code and version labels, then clears filters and the list. The list is
            // refilled only when automatic update is on and a product is connected.
            this.UpdateCurrentPropertiesView();
            this.view.ClearInstalledDataPackagesFilters();
            // Find Online needs a connected product and online mode.
            this.view.FindOnlineEnabled =
                this.ProductConnected && this.model.ApplicationNetworkMode.IsOnlineMode;

            this.view.UpdateEnabled = this.ProductConnected;
            this.view.InstalledDataPackages.Clear();

            if (this.view.AutomaticUpdate && this.ProductConnected)
            {
                this.UpdateInstalledDataPackagesView();
            }
        }

        /// <summary>
        /// Configures the view.
        /// </summary>
        private void InitializeView()
        {
            // Shows the stored preference in the view's check box.
            this.view.AutomaticUpdate = this.productCodeChangePreferences.AutomaticUpdate;
        }

        /// <summary>
        /// Updates current product properties view.
        /// </summary>
        private void UpdateCurrentPropertiesView()
        {
            // Copies the model's current code and version into the view.
            this.view.CurrentProductCode = this.model.CurrentProductCode;
            this.view.CurrentSoftwareVersion = this.model.CurrentSoftwareVersion;
        }

        private void HandleApplicationNetworkModeChanged(
            object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // Find Online is enabled only with a connected product, online mode and an available
            // network, taken from the new mode in the event.
            this.view.FindOnlineEnabled = this.ProductConnected
                && e.NewMode.IsOnlineMode
                && e.NewMode.IsNetworkAvailable;
        }

        #endregion
    }
}
