/*
 * Connects the main form view to its model. User actions on the view call the public Handle
 * methods, which forward to the model or the view, and model events flow back as view updates. The
 * constructor subscribes to four model events, then fills the tool menu and the offline check from
 * the model. A switch to offline is checked here: if downloads are running, the user must confirm
 * or the change is cancelled. A reserved connection disables feature switching, menus and
 * online-mode change until it is released.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Features.Incubation;
    using Nokia.CareSuite.MultiSoftwareUpdater.Properties;
    using Nokia.CareSuite.MultiTools.ActionReportLog;
    using Nokia.CareSuite.MultiTools.ConnectionReservation;
    using Nokia.CareSuite.MultiTools.FeatureHost;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.PreferencesEditor;
    using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;

    public class MultiSoftwareUpdaterMainFormPresenter
    {
        #region Fields

        private readonly IMultiSoftwareUpdaterMainFormView view;

        private readonly IMultiSoftwareUpdaterMainFormModel model;

        #endregion

        #region Constructors

        public MultiSoftwareUpdaterMainFormPresenter(IMultiSoftwareUpdaterMainFormView view, IMultiSoftwareUpdaterMainFormModel model)
        {
            this.view = view;
            this.model = model;
            // The view is initialised only after all four subscriptions are in place, so every
            // later model event reaches the view.
            this.model.ApplicationNetworkModeChanged += HandleApplicationNetworkModeChanged;
            this.model.ApplicationNetworkModeChanging += HandleApplicationNetworkModeChanging;
            this.model.ReservationStateChanged += this.HandleReservationStateChanged;
            this.model.ActiveFeatureChanged += this.HandleFeatureChanged;

            this.InitializeViewFromModel();
        }

        #endregion

        #region Public Methods

        public void HandleOpenConnectionManagementClicked()
        {
            this.model.StartFuse();
        }

        public void HandleApplicationExitClicked()
        {
            this.model.ApplicationExit();
        }

        public void HandleShowSupportedProducts()
        {
            this.view.ShowSupportedProducts();
        }

        public void HandlePreferencesClick()
        {
            this.view.ShowPreferences();
        }

        public void HandleWorkOfflineToolStripMenuItemClicked()
        {
            // Passes the menu item's checked state straight to the model as the new mode. The
            // check is set again from HandleApplicationNetworkModeChanged whenever the model
            // raises that event.
            bool isChecked = this.view.IsWorkOfflineToolStripMenuItemChecked();
            this.model.SetApplicationNetworkMode(isChecked);
        }

        public void HandleFeatureItemButtonClick(string featureName)
        {
            this.model.ActivateFeature(featureName);
        }

        public void HandleAboutDialogToolStripMenuItemClick()
        {
            this.view.ShowAboutDialog();
        }

        public void HandleReservationStateChange()
        {
            this.view.ReservationStateChange();
        }

        public void HandleClosingApplication()
        {
            this.view.ShowWarningDialog();
        }

        #endregion

        #region Private Methods

        private void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // The item stands for offline, so its check is the inverse of IsOnlineMode: online
            // true leaves it unchecked.
            this.view.SetWorkOfflineToolStripMenuItemChecked(!e.NewMode.IsOnlineMode);
        }

        private void HandleApplicationNetworkModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            // Only a switch to offline is checked, and going online never prompts. With no
            // download tasks, the change goes ahead without a dialog.
            if (!e.Mode.IsOnlineMode)
            {
                // disconnected
                if (this.model.GetDownloadManagerTasks().Count > 0)
                {
                    // show question
                    var answer = this.view.ShowModeChangeWarningDialog();
                    // OK cancels each task in a freshly fetched task list; any other answer sets
                    // Cancel so the mode stays online.
                    if (answer == DialogResult.OK)
                    {
                        // cancel all downloads
                        foreach (DownloadTask task in this.model.GetDownloadManagerTasks())
                        {
                            this.model.CancelDownloadManagerTask(task);
                        }
                    }
                    else
                    {
                        // stay online
                        e.Cancel = true;
                    }
                }
            }
        }

        private void HandleFeatureChanged(object sender, ActiveFeatureChangedEventArgs e)
        {
            this.view.ChangeFeature(e.NewView);
        }

        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            // The three areas are disabled together while reserved and re-enabled together on
            // release, so feature, menus and network mode cannot be changed during a reservation.
            if (e.IsReserved)
            {
                this.view.SetFeatureSwitchingEnabledState(false);
                this.view.SetMenuEnabledState(false);
                this.view.SetOnlineModeChangeEnabledState(false);
            }
            else
            {
                this.view.SetFeatureSwitchingEnabledState(true);
                this.view.SetMenuEnabledState(true);
                this.view.SetOnlineModeChangeEnabledState(true);
            }
        }

        private void InitializeViewFromModel()
        {
            ReadOnlyCollection<FeatureInfo> toolMenuItems = this.model.GetToolMenuItems();
            this.view.SetToolMainMenuItems(toolMenuItems);
            // This uses the same inversion as the change handler: online leaves the offline item
            // unchecked.
            bool applicationNetworkModeInfo = this.model.GetApplicationNetworkMode().IsOnlineMode;
            this.view.SetWorkOfflineToolStripMenuItemChecked(!applicationNetworkModeInfo);
        }

        #endregion
    }
}
