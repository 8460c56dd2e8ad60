namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;
    using Feature = Nokia.CareSuite.PlugIns.FeatureLayout.Feature;

    /// <summary>
    /// Business logic of the main form of the Product Support Tool for Store, as its presenter uses it.
    /// </summary>
    public interface IProductSupportToolForStoreMainFormModel
    {
        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        event EventHandler<PlugInChangedEventArgs> FeaturePlugInChanged;

        event EventHandler<PlugInChangedEventArgs> ProductInfoPlugInChanged;

        event EventHandler<PlugInChangedEventArgs> ProductModePlugInChanged;

        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        void OpenFuse();

        void OpenMultiImeiReader();

        bool IsMultiImeiReaderInstalled();

        void CloseProduct();

        void CloseApplication();

        IFeatureGroup GetFeaturesGroup();

        void ActivateFeature(string featureName);

        object GetFeaturePlugIn();

        object GetProductInfoPlugIn();

        object GetProductModePlugIn();

        bool IsProductConnected();

        bool IsProductForced();

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        void SetApplicationNetworkMode(bool isOnlineMode);

        bool GetActionReportLogVisibility();

        void SetActionReportLogVisibility(bool showActionReportLog);

        List<Feature> GetFeatureLayoutItems();

        void OnApplicationExiting();
    }
}
