using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureLayout;
using PlugInChangedEventArgs = Nokia.CareSuite.Applications.ProductSupportToolForStore.PlugInChangedEventArgs;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// This class is used in MVP design pattern and acts as the presenter class for the main
    /// form of the Product Support Tool for Store.
    /// </summary>
    public class ProductSupportToolForStoreMainFormPresenter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of ProductSupportToolForStoreMainFormPresenter.
        /// </summary>
        /// <param name="view">IProductSupportToolForStoreMainFormView instance that should affect.</param>
        /// <param name="model">IProductSupportToolForStoreMainFormModel instance that should affect.</param>
        public ProductSupportToolForStoreMainFormPresenter(IProductSupportToolForStoreMainFormView view,
                                                             IProductSupportToolForStoreMainFormModel model)
        {
            View = view;
            Model = model;
            Model.FeatureUpdated += HandleFeatureUpdated;
            Model.FeaturePlugInChanged += HandleFeaturePlugInChanged;
            Model.ProductInfoPlugInChanged += HandleProductInfoPlugInChanged;
            Model.ProductModePlugInChanged += HandleProductModePlugInChanged;
            Model.ApplicationNetworkModeChanged += HandleApplicationNetworkModeChanged;
        }

        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Gets the instance of IProductSupportToolForStoreMainFormView.
        /// </summary>
        IProductSupportToolForStoreMainFormView View { get; set; }

        /// <summary>
        /// Gets the instance of IProductSupportToolForStoreMainFormModel.
        /// </summary>
        IProductSupportToolForStoreMainFormModel Model { get; set; }

        #endregion // Properties

        #region Methods
        /// <summary>
        /// Initializes the presenter.
        /// This method should be called after creation of presenter.
        /// </summary>
        public void Initialize()
        {
            // Adds multi imei reader tool item if multi imei reader is installed
            if (Model.IsMultiImeiReaderInstalled())
            {
                View.AddMultiImeiReaderToolItem();
            }

            // Initialize main menu with all features taken from performed configurations.
            IFeatureGroup groups = Model.GetFeaturesGroup();
            View.SetToolMainMenuItems(groups, Model.IsMultiImeiReaderInstalled());

            ApplicationNetworkModeInfo networkMode = Model.GetApplicationNetworkMode();
            View.SetWorkOfflineToolStripMenuItemChecked(!networkMode.IsOnlineMode);

            // Get current feature plugIn and show an instance of it.
            // If there is no feature plugIn, show the welcome screen unless a product is connected.
            object featurePlugIn = Model.GetFeaturePlugIn();
            RefreshFeaturePlugIn(featurePlugIn);

            object productModePlugIn = Model.GetProductModePlugIn();
            RefreshProductModePlugIn(productModePlugIn);

            object productInfoPlugIn = Model.GetProductInfoPlugIn();
            RefreshProductInfoPlugIn(productInfoPlugIn);

            bool actionReportLogVisibility = Model.GetActionReportLogVisibility();
            View.SetActionReportLogVisibility(actionReportLogVisibility);
        }

        /// <summary>
        /// Loads Fuse UI.
        /// This method should be called when user click on Connection Management menu item.
        /// </summary>
        public void HandleOpenConnectionManagementToolStripItemClicked()
        {
            Model.OpenFuse();
        }

        /// <summary>
        /// Launches the Multi IMEI Reader application.
        /// </summary>
        public void HandleOpenMultiImeiReader()
        {
            // Runs the Multi IMEI Reader application.
            Model.OpenMultiImeiReader();
        }

        /// <summary>
        /// Exits the application.
        /// This method should be called when user click on Exit menu item.
        /// </summary>
        public void HandleExitApplicationToolStripItemClicked()
        {
            Model.CloseApplication();
        }

        /// <summary>
        /// Does proper actions whenever application is exiting.
        /// This method needs to be called before exiting the application.
        /// </summary>
        public void HandleApplicationExiting()
        {
            Model.OnApplicationExiting();
        }

        /// <summary>
        /// Shows supported products menu item.
        /// This method should be called whenever user clicks on supported products menu item.
        /// </summary>
        public void HandleSupportedProductsToolStripMenuItemClicked()
        {
            View.ShowSupportedProductsDialog();
        }

        /// <summary>
        /// Handles click of "Work offline" menu item.
        /// </summary>
        public void HandleWorkOfflineToolStripMenuItemClicked()
        {
            bool workOffline = View.IsWorkOfflineToolStripMenuItemChecked();
            Model.SetApplicationNetworkMode(workOffline);
        }

        /// <summary>
        /// Shows the open product menu item.
        /// This method should be called whenever user clicks on open product menu item.
        /// </summary>
        public void HandleOpenProductToolStripMenuItemClicked()
        {
            View.ShowOpenProductDialog();
            View.SetCloseProductToolStripMenuItemEnabledProperty(Model.IsProductForced());
        }

        /// <summary>
        /// Handles click of close product tool strip menu item.
        /// This method closes the product from main form regardless of forced mode state.
        /// </summary>
        public void HandleCloseProductToolStripMenuItemClicked()
        {
            Model.CloseProduct();
        }

        /// <summary>
        /// Shows the feature manager menu item.
        /// This method should be called whenever user clicks on feature manager menu item.
        /// </summary>
        public void HandleFeatureManagerToolStripMenuItemClicked()
        {
            View.ShowFeatureManagerDialog();
        }

        /// <summary>
        /// Activates selected feature.
        /// This method should be called whenever user selects one of the features from tool menu strip.
        /// </summary>
        /// <param name="menuItem">menu item instance</param>
        public void HandleFeatureItemMenuClick(string menuItem)
        {
            Model.ActivateFeature(menuItem);
        }

        /// <summary>
        /// Shows the preferences menu item.
        /// This method should be called whenever user clicks on preferences menu item.
        /// </summary>
        public void HandlePreferencesToolStripMenuItemClick()
        {
            View.ShowPreferences();
        }

        /// <summary>
        /// Handles the click event of firmware download.
        /// </summary>
        public void HandleFirmwareDownloadToolStripItemClick()
        {
            View.ShowFirmwareDownload();
        }

        /// <summary>
        /// Shows the about dialog menu item.
        /// This method should be called whenever user clicks on about menu item.
        /// </summary>
        public void HandleAboutDialogToolStripMenuItemClick()
        {
            View.ShowAboutDialog();
        }

        /// <summary>
        /// Does the necessary steps need to make the view display or hide action report log based on the value input.
        /// </summary>
        /// <param name="showActionReportLog">
        /// Value specifies if action report log should be displayed or not.
        /// </param>
        internal void HandleActionReportLogToolStripMenuClicked(bool showActionReportLog)
        {
            Model.SetActionReportLogVisibility(showActionReportLog);
            View.SetActionReportLogVisibility(showActionReportLog);
        }

        /// <summary>
        /// Handles feature plugIn changed event.
        /// </summary>
        /// <param name="sender">The source of event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleFeaturePlugInChanged(object sender, PlugInChangedEventArgs e)
        {
            RefreshFeaturePlugIn(e.PlugInInstance);
        }

        /// <summary>
        /// Shows the feature plugIn instance if there is one; otherwise hides it when a product is
        /// connected, or shows the welcome screen when none is.
        /// </summary>
        /// <param name="instance">Feature plugIn instance.</param>
        private void RefreshFeaturePlugIn(object instance)
        {
            if (instance != null)
            {
                View.ShowFeaturePlugIn(instance);
            }
            else if (Model.IsProductConnected())
            {
                View.HideFeaturePlugIn();
            }
            else
            {
                View.ShowWelcomeScreen();
            }
        }

        /// <summary>
        /// Handles product information plugIn changed event.
        /// </summary>
        /// <param name="sender">The source of event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleProductInfoPlugInChanged(object sender, PlugInChangedEventArgs e)
        {
            RefreshProductInfoPlugIn(e.PlugInInstance);
        }

        /// <summary>
        /// Shows the product information plugIn instance if there is one, otherwise hides it.
        /// </summary>
        /// <param name="instance">Product information plugIn instance.</param>
        private void RefreshProductInfoPlugIn(object instance)
        {
            if (instance != null)
            {
                View.ShowProductInfoPlugIn(instance);
            }
            else
            {
                View.HideProductInfoPlugIn();
            }
        }

        /// <summary>
        /// Handles product mode plugIn changed event.
        /// </summary>
        /// <param name="sender">The source of event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleProductModePlugInChanged(object sender, PlugInChangedEventArgs e)
        {
            RefreshProductModePlugIn(e.PlugInInstance);
        }

        /// <summary>
        /// Shows the product mode plugIn instance if there is one, otherwise hides it.
        /// </summary>
        /// <param name="instance">Product mode plugIn instance.</param>
        private void RefreshProductModePlugIn(object instance)
        {
            if (instance != null)
            {
                View.ShowProductModePlugIn(instance);
            }
            else
            {
                View.HideProductModePlugIn();
            }
        }

        /// <summary>
        /// Handles feature updated events.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        private void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            PlugIns.FeatureHost.Feature featureStatus = e.NewFeature;
            View.UpdateMenuItem(new PlugIns.FeatureLayout.Feature(featureStatus.Name,
                                            featureStatus.DisplayName,
                                            featureStatus.Icon,
                                            featureStatus.IsSupported,
                                            featureStatus.IsActive));
        }

        /// <summary>
        /// Accepts the change in the application network mode.
        /// </summary>
        /// <param name="sender">
        /// Sender of the event.
        /// </param>
        /// <param name="e">
        /// Event arguments containing the notification the network mode has changed.
        /// </param>
        private void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            View.SetWorkOfflineToolStripMenuItemChecked(!e.NewMode.IsOnlineMode);
        }

        #endregion // Methods
    }
}
