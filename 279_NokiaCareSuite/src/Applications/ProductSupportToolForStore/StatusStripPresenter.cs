/*
 * Drives the status strip view from the model. The constructor subscribes to the model's network
 * mode and package selection events, mirrors the current state into the view and starts a rescan.
 * Model events then update the mode button, the work-offline check and the package indicators,
 * while view menu clicks come in through the public methods. The user is asked to decide in two
 * cases: going offline while downloads run, and a package interaction request. The last selection
 * error is kept for the information dialog.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using TraceLog = Nokia.Wezen.Diagnostics.Log;

using Nokia.CareSuite.Net;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageSelection;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.Applications.ProductSupportToolForStore.Properties;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    internal class StatusStripPresenter
    {
        readonly IStatusStripView view;
        readonly IStatusStripModel model;
        /// <summary>
        /// Set on each completed selection, and null after a success; only the information dialog
        /// reads it.
        /// </summary>
        Exception packageSelectionError;

        /// <summary>
        /// Subscribing before InitializeViewFromModel lets the rescan that method starts report
        /// back through the selection handlers.
        /// </summary>
        public StatusStripPresenter(IStatusStripView view, IStatusStripModel model)
        {
            this.view = view;
            this.model = model;
            this.model.ApplicationNetworkModeChanged += this.HandleApplicationNetworkModeChanged;
            this.model.IsOnlineModeChanging += this.HandleApplicationNetworkModeChanging;

            this.model.DataPackageSelectionStarted += this.HandleModelDataPackageSelectionStarted;
            this.model.DataPackageSelectionCompleted += this.HandleModelDataPackageSelectionCompleted;
            this.model.InteractionRequested += this.HandleInteractionRequested;

            this.InitializeViewFromModel();
        }

        public void OnWorkOfflineContextMenuItemClicked()
        {
            bool checkState = this.view.IsWorkOfflineContextMenuItemChecked();
            this.model.SetApplicationNetworkMode(checkState);
        }

        public void HandleOpenDataPackageLocationMenuItemClick()
        {
            this.model.OpenSelectedDataPackageLocation();
        }

        /// <summary>
        /// Shows one of three messages: the selected package's details, the recorded selection
        /// error, or a not-available text when there is neither.
        /// </summary>
        public void HandleOpenDataPackageInformationMenuItemClick()
        {
            DataPackageInfo package = this.model.SelectedDataPackage;
            string message;

            if (package != null)
            {
                message = String.Format(
                    CultureInfo.CurrentCulture,
                    Resources.SelectedDataPackageInfo_FormatString,
                    package.ProductType,
                    package.ProductCode,
                    package.SoftwareVersion,
                    package.VariantVersion,
                    package.VplPath);
            }
            else
            {
                if (this.packageSelectionError != null)
                {
                    // For an AggregateException, the first inner exception's message is shown
                    // instead of the wrapper's.
                    if (this.packageSelectionError is AggregateException)
                    {
                        Exception exception = ((AggregateException)this.packageSelectionError).InnerExceptions[0];
                        message = String.Format(
                            CultureInfo.CurrentCulture,
                            Resources.SelectedDataPackageInfo_SelectionFailedFormatString,
                            exception.Message);
                    }
                    else
                    {
                        message = String.Format(
                            CultureInfo.CurrentCulture,
                            Resources.SelectedDataPackageInfo_SelectionFailedFormatString,
                            this.packageSelectionError.Message);
                    }
                }
                else
                {
                    message = Resources.SelectedDataPackageInfo_DataPackageNotAvailable;
                }
            }

            this.view.ShowUserInteractionDialog(message, Resources.SelectedDataPackageInfo_DataPackageInfoTitle, MessageBoxButtons.OK);
        }

        public void HandleRescanDataPackagesMenuItemClick()
        {
            this.model.RescanDataPackages();
        }

        /// <summary>
        /// The work-offline item is checked exactly when the new mode is not online.
        /// </summary>
        void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.UpdateApplicationNetworkModeToolStripDropDownButtonContent(e.NewMode);
            this.view.SetWorkOfflineContextMenuItemChecked(!e.NewMode.IsOnlineMode);
        }

        /// <summary>
        /// Warns only when the target mode is offline while the network is available and downloads
        /// are running; with 3 downloads, the text ends in 3. OK cancels all downloads and lets the
        /// switch proceed. Cancel sets e.Cancel to stop it.
        /// </summary>
        void HandleApplicationNetworkModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            int downloadsInProgress = this.model.DownloadsInProgress;
            if (this.SwitchToOfflineWhenNetworkAvailable(e.Mode) && downloadsInProgress > 0)
            {
                var dialogResult = this.view.ShowUserInteractionDialog(
                    string.Concat(Resources.StatusStripPresenter_WarningSomeDownloadsAreInProgress, downloadsInProgress),
                    Resources.StatusStripPresenter_WarningHeader,
                    MessageBoxButtons.OKCancel);

                if (dialogResult == DialogResult.OK)
                {
                    this.model.CancelAllDownloads();
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Called once, from the constructor. The rescan's started and completed events then set
        /// the package indicators.
        /// </summary>
        void InitializeViewFromModel()
        {
            ApplicationNetworkModeInfo networkMode = this.model.GetApplicationNetworkMode();
            this.view.SetWorkOfflineContextMenuItemChecked(!networkMode.IsOnlineMode);
            this.UpdateApplicationNetworkModeToolStripDropDownButtonContent(networkMode);
            this.model.RescanDataPackages();
        }

        /// <summary>
        /// Online with network shows Online, online without network shows Disconnected, and offline
        /// shows Offline whatever the network state, so every combination sets the button.
        /// </summary>
        void UpdateApplicationNetworkModeToolStripDropDownButtonContent(ApplicationNetworkModeInfo currentModeInfo)
        {
            if (currentModeInfo.IsOnlineMode && currentModeInfo.IsNetworkAvailable)
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Online,
                    Resources.ToolStripDropDownButton_Image_Online);
            }
            else if (currentModeInfo.IsOnlineMode && (currentModeInfo.IsNetworkAvailable == false))
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Disconnected,
                    Resources.ToolStripDropDownButton_Image_Disconnected);
            }
            else if (!currentModeInfo.IsOnlineMode)
            {
                this.view.SetApplicationNetworkModeToolStripDropDownButtonContent(
                    Resources.ToolStripDropDownButton_Text_Offline,
                    Resources.ToolStripDropDownButton_Image_Offline);
            }
        }

        /// <summary>
        /// The context menu stays disabled while selection runs; the completed handler re-enables
        /// it.
        /// </summary>
        void HandleModelDataPackageSelectionStarted(object sender, EventArgs e)
        {
            this.view.SetDataPackageSelectionInfoVisible(false);
            this.view.SetDataPackageSelectionBusyAnimation();
            this.view.SetDataPackageSelectionContextMenuEnabled(false);
        }

        /// <summary>
        /// The error is stored first, so the information dialog matches this result. Open-location
        /// is enabled only for a selected package with no error, and the context menu is re-enabled
        /// on every path.
        /// </summary>
        void HandleModelDataPackageSelectionCompleted(object sender, DataPackageSelectionCompletedEventArgs e)
        {
            this.packageSelectionError = e.Error;
            if (e.Error == null)
            {
                if (e.SelectedDataPackage != null)
                {
                    this.view.SetDataPackageSelectionCompleteInfoText();
                    this.view.SetDataPackageSelectionInfoVisible(true);
                    this.view.SetDataPackageSelectedImage();
                }
                else
                {
                    this.view.SetDataPackageSelectionInfoVisible(false);
                    this.view.SetDataPackageNotAvailableImage();
                }

                this.view.SetOpenDataPackageLocationMenuItemEnabled(e.SelectedDataPackage != null);
            }
            else
            {
                this.view.SetDataPackageSelectionErrorInfoText();
                this.view.SetDataPackageSelectionInfoVisible(true);
                this.view.SetDataPackageSelectionErrorImage();
                this.view.SetOpenDataPackageLocationMenuItemEnabled(false);
            }

            this.view.SetDataPackageSelectionContextMenuEnabled(true);
        }

        /// <summary>
        /// Only OlderOnlineNewerOffline gets the newer-offline question. Only a Yes answer yields
        /// UseOffline, and the response is written back onto the event arguments.
        /// </summary>
        void HandleInteractionRequested(object sender, InteractionEventArgs e)
        {
            string message = e.Request == PlugIns.DataPackageAccess.InteractionRequest.OlderOnlineNewerOffline
                ? Resources.NewerOfflineDatapackage
                : Resources.NoOnlineAndOfflineDatapackage;

            DialogResult dialogResult = this.view.ShowInteractionDialog(message);
            e.Response = dialogResult == DialogResult.Yes ? PlugIns.DataPackageAccess.InteractionResponse.UseOffline : PlugIns.DataPackageAccess.InteractionResponse.DoNotUseOffline;
        }

        /// <summary>
        /// True only when IsNetworkAvailable is true and IsOnlineMode is false.
        /// </summary>
        bool SwitchToOfflineWhenNetworkAvailable(ApplicationNetworkModeInfo modeInfo)
        {
            return modeInfo.IsNetworkAvailable && !modeInfo.IsOnlineMode;
        }
    }
}
