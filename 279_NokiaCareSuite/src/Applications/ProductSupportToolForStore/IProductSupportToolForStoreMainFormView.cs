namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using Nokia.CareSuite.PlugIns.FeatureLayout;

    /// <summary>
    /// The main form of the Product Support Tool for Store, as its presenter drives it.
    /// </summary>
    public interface IProductSupportToolForStoreMainFormView
    {
        void SetToolMainMenuItems(IFeatureGroup featureGroup, bool multiImeiInstalled);

        void UpdateMenuItem(Feature menuItem);

        void ShowFeatureManagerDialog();

        void ShowSupportedProductsDialog();

        void ShowOpenProductDialog();

        void SetCloseProductToolStripMenuItemEnabledProperty(bool propertyValue);

        void HideFeaturePlugIn();

        void ShowWelcomeScreen();

        void ShowFeaturePlugIn(object instance);

        void HideProductInfoPlugIn();

        void ShowProductInfoPlugIn(object instance);

        void HideProductModePlugIn();

        void ShowProductModePlugIn(object instance);

        bool IsWorkOfflineToolStripMenuItemChecked();

        void SetWorkOfflineToolStripMenuItemChecked(bool isChecked);

        void ShowPreferences();

        void SetActionReportLogVisibility(bool showActionReportLog);

        void ShowFirmwareDownload();

        void AddMultiImeiReaderToolItem();

        void ShowAboutDialog();
    }
}
