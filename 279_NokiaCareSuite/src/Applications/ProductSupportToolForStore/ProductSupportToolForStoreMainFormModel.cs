/*
 * Sits between the main form and the plug-in infrastructure: the form calls its methods to query
 * and drive state and listens to its five events. The constructor subscribes to the feature,
 * product info and product mode host modules and to the network mode source, whose changes then
 * pass through private handlers that either switch features active or become the model's own
 * events carrying the active plug-in instance. Companion tools start from install folders read
 * from the registry, and the action report log flag lives in application preferences.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;
    using Nokia.CareSuite.PlugIns.ProductSelection;

    /// <summary>
    /// This class contains Business logic for ProductSupportToolForStoreMainForm.
    /// </summary>
    public class ProductSupportToolForStoreMainFormModel : IProductSupportToolForStoreMainFormModel
    {
        /// <summary>
        /// Multi IMEI registry key.
        /// </summary>
        private const string MultiImeiReaderRegistryKey = @"SOFTWARE\Nokia\NokiaCareSuite\Multi IMEI Reader";

        /// <summary>
        /// Fuse registry key.
        /// </summary>
        private const string FuseRegistryKey = @"SOFTWARE\Nokia\Fuse";

        /// <summary>
        /// The file system helper
        /// </summary>
        private readonly ISystemHelper fileSystemHelper;

        /// <summary>
        /// The feature layout
        /// </summary>
        private readonly IFeatureLayout featureLayout;

        /// <summary>
        /// The feature selection plugin
        /// </summary>
        private readonly IFeatureHost featureHost;

        /// <summary>
        /// The feature host module for the feature plugin.
        /// </summary>
        private readonly IFeatureHostModule featurePlugInHostModule;

        /// <summary>
        /// The feature host module for the product info plugin.
        /// </summary>
        private readonly IFeatureHostModule productInfoHostModule;

        /// <summary>
        /// The feature host module for the product mode plugin.
        /// </summary>
        private readonly IFeatureHostModule productModeHostModule;

        /// <summary>
        /// This class provides information about the product connected to Carepack.
        /// </summary>
        private readonly ISelectedProduct selectedProduct;

        /// <summary>
        /// This class returns the online/offline mode for the application.
        /// </summary>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// The preferences accessor.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// FeatureHostModule handler.
        /// </summary>
        private EventHandler<FeatureUpdatedEventArgs> featureHostModuleHandler;

        /// <summary>
        /// Feature plugin changed handler.
        /// </summary>
        private EventHandler<PlugInChangedEventArgs> featurePlugInChangedHandler;

        /// <summary>
        /// Product info plugin changed handler.
        /// </summary>
        private EventHandler<PlugInChangedEventArgs> productInfoPlugInChangedHandler;

        /// <summary>
        /// Product mode plugin changed handler.
        /// </summary>
        private EventHandler<PlugInChangedEventArgs> productModePlugInChangedHandler;

        /// <summary>
        /// The application network mode changed handler.
        /// </summary>
        private EventHandler<ApplicationNetworkModeChangedEventArgs> applicationNetworkModeChangedHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductSupportToolForStoreMainFormModel" /> class.
        /// </summary>
        /// <param name="featureLayout">The feature layout.</param>
        /// <param name="featureHost">The feature host.</param>
        /// <param name="featurePlugInHostModule">The feature plug in host module.</param>
        /// <param name="productInfoHostModule">The product information host module.</param>
        /// <param name="productModeHostModule">The product mode host module.</param>
        /// <param name="selectedProduct">The selected product.</param>
        /// <param name="applicationNetworkMode">The application network mode.</param>
        /// <param name="preferences">The preferences.</param>
        public ProductSupportToolForStoreMainFormModel(IFeatureLayout featureLayout, IFeatureHost featureHost, IFeatureHostModule featurePlugInHostModule, IFeatureHostModule productInfoHostModule, IFeatureHostModule productModeHostModule, ISelectedProduct selectedProduct, IApplicationNetworkMode applicationNetworkMode, IPreferences preferences)
            : this(featureLayout, featureHost, featurePlugInHostModule, productInfoHostModule, productModeHostModule, selectedProduct, applicationNetworkMode, preferences, new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductSupportToolForStoreMainFormModel" /> class.
        /// </summary>
        /// <param name="featureLayout">The feature layout.</param>
        /// <param name="featureHost">The feature host.</param>
        /// <param name="featurePlugInHostModule">The feature plug in host module.</param>
        /// <param name="productInfoHostModule">The product information host module.</param>
        /// <param name="productModeHostModule">The product mode host module.</param>
        /// <param name="selectedProduct">The selected product.</param>
        /// <param name="applicationNetworkMode">The application network mode.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="fileSytemHelper">The file system helper.</param>
        internal ProductSupportToolForStoreMainFormModel(IFeatureLayout featureLayout, IFeatureHost featureHost, IFeatureHostModule featurePlugInHostModule, IFeatureHostModule productInfoHostModule, IFeatureHostModule productModeHostModule, ISelectedProduct selectedProduct, IApplicationNetworkMode applicationNetworkMode, IPreferences preferences, ISystemHelper fileSytemHelper)
        {
            // The helper wraps registry reads, file checks and process starts; the public
            // constructor passes a new SystemHelper, while this internal one accepts any helper.
            this.fileSystemHelper = fileSytemHelper;
            this.featureLayout = featureLayout;
            this.featureHost = featureHost;
            this.featurePlugInHostModule = featurePlugInHostModule;
            this.productInfoHostModule = productInfoHostModule;
            this.productModeHostModule = productModeHostModule;
            this.selectedProduct = selectedProduct;
            this.applicationNetworkMode = applicationNetworkMode;
            // Only the application preference accessor is kept, not the IPreferences object; both
            // action report log methods go through it.
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();

            // Subscriptions are made here, so host module and network mode changes are handled
            // from construction on; events arriving while no form listener is attached are dropped
            // because RaiseEvent skips null handlers.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleApplicationNetworkModeCurrentModeChanged;
            // For the product mode and product info modules, FeatureUpdated is handled locally by
            // setting the feature's active state, while ActiveFeatureUpdated is passed to the form
            // as a plug-in change.
            this.productModeHostModule.FeatureUpdated += this.HandleProductModeHostModuleFeatureUpdated;
            this.productModeHostModule.ActiveFeatureUpdated += this.HandleProductModeHostModuleActiveFeatureUpdated;
            this.productInfoHostModule.FeatureUpdated += this.HandleProductInfoHostModuleFeatureUpdated;
            this.productInfoHostModule.ActiveFeatureUpdated += this.HandleProductInfoHostModuleActiveFeatureUpdated;
            // For the feature plug-in module, FeatureUpdated is forwarded to listeners instead of
            // being auto-activated, so activation there goes through ActivateFeature.
            this.featurePlugInHostModule.FeatureUpdated += this.HandleFeatureHostModuleFeatureUpdated;
            this.featurePlugInHostModule.ActiveFeatureUpdated += this.HandleFeatureHostModuleActiveFeatureUpdated;
        }

        /// <summary>
        /// Occurs when [feature updated].
        /// </summary>
        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated
        {
            // Explicit accessors keep subscribers in the field RaiseEvent reads; Delegate.Combine
            // with a null field just returns value, and removing the last subscriber sets the
            // field back to null, which RaiseEvent treats as no listeners.
            add { this.featureHostModuleHandler = (EventHandler<FeatureUpdatedEventArgs>)Delegate.Combine(this.featureHostModuleHandler, value); }
            remove { this.featureHostModuleHandler = (EventHandler<FeatureUpdatedEventArgs>)Delegate.Remove(this.featureHostModuleHandler, value); }
        }

        /// <summary>
        /// Occurs when Active feature plugin changed.
        /// </summary>
        public event EventHandler<PlugInChangedEventArgs> FeaturePlugInChanged
        {
            // Subscribers here receive the feature plug-in instance, or null when the feature went
            // inactive.
            add { this.featurePlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Combine(this.featurePlugInChangedHandler, value); }
            remove { this.featurePlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Remove(this.featurePlugInChangedHandler, value); }
        }

        /// <summary>
        /// Occurs when Active product Info plugin changed.
        /// </summary>
        public event EventHandler<PlugInChangedEventArgs> ProductInfoPlugInChanged
        {
            // Raised from the product info module's ActiveFeatureUpdated through
            // HandleProductInfoHostModuleActiveFeatureUpdated.
            add { this.productInfoPlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Combine(this.productInfoPlugInChangedHandler, value); }
            remove { this.productInfoPlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Remove(this.productInfoPlugInChangedHandler, value); }
        }

        /// <summary>
        /// Occurs when Active product mode/Local Content plugin changed.
        /// </summary>
        public event EventHandler<PlugInChangedEventArgs> ProductModePlugInChanged
        {
            // Raised from the product mode module's ActiveFeatureUpdated through
            // HandleProductModeHostModuleActiveFeatureUpdated.
            add { this.productModePlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Combine(this.productModePlugInChangedHandler, value); }
            remove { this.productModePlugInChangedHandler = (EventHandler<PlugInChangedEventArgs>)Delegate.Remove(this.productModePlugInChangedHandler, value); }
        }

        /// <summary>
        /// Occurs when Current online/offline mode changed.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged
        {
            // Listeners get the network mode source's arguments exactly as received, with the
            // model as sender.
            add { this.applicationNetworkModeChangedHandler = (EventHandler<ApplicationNetworkModeChangedEventArgs>)Delegate.Combine(this.applicationNetworkModeChangedHandler, value); }
            remove { this.applicationNetworkModeChangedHandler = (EventHandler<ApplicationNetworkModeChangedEventArgs>)Delegate.Remove(this.applicationNetworkModeChangedHandler, value); }
        }

        /// <summary>
        /// Opens the Fuse.
        /// </summary>
        public void OpenFuse()
        {
            // The Fuse folder comes from the InstPath value under FuseRegistryKey; unlike the
            // Multi IMEI Reader there is no installed check here, and a null value makes
            // Path.Combine throw ArgumentNullException.
            string path = fileSystemHelper.GetRegistryValue(FuseRegistryKey, "InstPath");
            var filePath = Path.Combine(path, "fuse.exe");
            fileSystemHelper.StartProcess(filePath);
        }

        /// <summary>
        /// Opens the Multi Imei Reader Application.
        /// </summary>
        public void OpenMultiImeiReader()
        {
            // Same lookup as OpenFuse but under MultiImeiReaderRegistryKey;
            // IsMultiImeiReaderInstalled reads the same value and tests for the same executable.
            string path = fileSystemHelper.GetRegistryValue(MultiImeiReaderRegistryKey, "InstPath");
            var file = Path.Combine(path, "MultiImeiReaderApplication.exe");
            this.fileSystemHelper.StartProcess(file);
        }

        /// <summary>
        /// Determines whether [is multi Imei reader installed].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is multi Imei reader installed]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsMultiImeiReaderInstalled()
        {
            string mirPath = this.fileSystemHelper.GetRegistryValue(MultiImeiReaderRegistryKey, "InstPath");
            // Both conditions must hold: a null or empty InstPath returns false without touching
            // the file system, otherwise the executable must exist there, e.g. InstPath
            // C:\Tools\MIR is checked as C:\Tools\MIR\MultiImeiReaderApplication.exe.
            return !string.IsNullOrEmpty(mirPath) && this.fileSystemHelper.FileExists(Path.Combine(mirPath, "MultiImeiReaderApplication.exe"));
        }

        /// <summary>
        /// Closes the product.
        /// </summary>
        public void CloseProduct()
        {
            // The injected ISelectedProduct must also implement ISelectedProductControl; otherwise
            // this cast throws InvalidCastException before anything is closed.
            var control = (ISelectedProductControl)this.selectedProduct;
            control.CloseProduct();
        }

        /// <summary>
        /// Exits the application.
        /// </summary>
        public void CloseApplication()
        {
            // Application.Exit asks all Windows Forms message loops to end; the feature host is
            // only told through OnApplicationExiting, which this method does not call.
            Application.Exit();
        }

        /// <summary>
        /// Gets the features group for feature layout.
        /// </summary>
        /// <returns>The features Group.</returns>
        public IFeatureGroup GetFeaturesGroup()
        {
            // Read from the feature layout on every call; nothing is held by the model.
            return this.featureLayout.FeatureGroup;
        }

        /// <summary>
        /// Activates the feature.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        public void ActivateFeature(string featureName)
        {
            // Only requests activation; if the module then raises ActiveFeatureUpdated, the
            // handler subscribed in the constructor turns it into FeaturePlugInChanged with the
            // new plug-in instance.
            this.featurePlugInHostModule.SetIsActive(featureName, true);
        }

        /// <summary>
        /// Gets the feature plug in.
        /// </summary>
        /// <returns>The Feature Plugin.</returns>
        public object GetFeaturePlugIn()
        {
            // The three plug-in getters share GetCurrentPlugIn and differ only in the module
            // scanned; each returns null when no feature in that module is active.
            return this.GetCurrentPlugIn(this.featurePlugInHostModule);
        }

        /// <summary>
        /// Gets the product information plug in.
        /// </summary>
        /// <returns>The Product Information Plugin.</returns>
        public object GetProductInfoPlugIn()
        {
            return this.GetCurrentPlugIn(this.productInfoHostModule);
        }

        /// <summary>
        /// Gets the product mode plug in.
        /// </summary>
        /// <returns>The Product Mode Plugin.</returns>
        public object GetProductModePlugIn()
        {
            return this.GetCurrentPlugIn(this.productModeHostModule);
        }

        /// <summary>
        /// Determines whether [is product connected].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is product connected] [the specified product]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProductConnected()
        {
            // Only ProductType is checked; any non-null type counts as a connected product.
            return this.selectedProduct.ProductType != null;
        }

        /// <summary>
        /// Determines whether [is product forced].
        /// </summary>
        /// <returns>true if product is forced.</returns>
        public bool IsProductForced()
        {
            // Read straight from the selected product on each call.
            return this.selectedProduct.IsProductTypeForced;
        }

        /// <summary>
        /// Gets the application network mode.
        /// </summary>
        /// <returns>The Application network mode.</returns>
        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            // The mode is fetched fresh from the network mode source each time; the model caches
            // nothing.
            return this.applicationNetworkMode.GetCurrentMode();
        }

        /// <summary>
        /// Sets the application network mode.
        /// </summary>
        /// <param name="isOnlineMode">if set to <c>true</c> [is online mode].</param>
        public void SetApplicationNetworkMode(bool isOnlineMode)
        {
            // The change goes through the network mode source; a resulting CurrentModeChanged
            // reaches the form as ApplicationNetworkModeChanged.
            this.applicationNetworkMode.SetOnlineMode(isOnlineMode);
        }

        /// <summary>
        /// Verify if Action Report Log is visible.
        /// </summary>
        /// <returns>False when ActionReportLog window is not visible else True.</returns>
        public bool GetActionReportLogVisibility()
        {
            // Reads the ShowActionReportLog preference as a bool; the key must match the one
            // written in SetActionReportLogVisibility.
            return this.preferencesAccessor.Read<bool>("ShowActionReportLog");
        }

        /// <summary>
        /// Sets the action report log visibility.
        /// </summary>
        /// <param name="showActionReportLog">if set to <c>true</c> [show action report log].</param>
        public void SetActionReportLogVisibility(bool showActionReportLog)
        {
            // Written through the same accessor and key, so the next read returns this value.
            this.preferencesAccessor.Write<bool>("ShowActionReportLog", showActionReportLog);
        }

        /// <summary>
        /// Gets the feature layout items.
        /// </summary>
        /// <returns>The list of features.</returns>
        public List<Nokia.CareSuite.PlugIns.FeatureLayout.Feature> GetFeatureLayoutItems()
        {
            // Builds a new list on each call: every host module feature becomes a layout Feature
            // with its name, display name, icon and supported and active flags copied now, so
            // later activation changes do not show in a list already returned.
            var featureHostModuleFeatures = this.featurePlugInHostModule.GetFeatures();
            var features = new List<Nokia.CareSuite.PlugIns.FeatureLayout.Feature>();
            foreach (var featureHostModuleFeature in featureHostModuleFeatures)
            {
                features.Add(new Nokia.CareSuite.PlugIns.FeatureLayout.Feature(featureHostModuleFeature.Name, featureHostModuleFeature.DisplayName, featureHostModuleFeature.Icon, featureHostModuleFeature.IsSupported, featureHostModuleFeature.IsActive));
            }

            // A module with no features yields an empty list, not null.
            return features;
        }

        /// <summary>
        /// Calls On Application Exiting.
        /// </summary>
        public void OnApplicationExiting()
        {
            // Lets the feature host react to shutdown; Application.Exit in CloseApplication does
            // not do this.
            this.featureHost.OnApplicationExiting();
        }

        /// <summary>
        /// Gets the plug in instance.
        /// </summary>
        /// <param name="implementation">Implementation of the feature.</param>
        /// <param name="module">Feature host module.</param>
        /// <returns> The current plug-in instance. </returns>
        private object GetPlugInInstance(FeatureImplementation implementation, IFeatureHostModule module)
        {
            // GetCurrentPlugIn passes null when no feature is active, and that yields null here
            // instead of an exception.
            if (implementation == null)
            {
                return null;
            }

            // The plug-in is whatever object the implementation exposes as Instance.
            return implementation.Instance;
        }

        /// <summary>
        /// Feature Host module feature updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="FeatureUpdatedEventArgs" /> instance containing the event data.</param>
        private void HandleProductInfoHostModuleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Keeps a product info feature active only when it is supported and has an
            // implementation; e.g. IsSupported true with CurrentImplementation null calls
            // SetIsActive(name, false).
            this.productInfoHostModule.SetIsActive(e.NewFeature.Name, e.NewFeature.IsSupported && e.NewFeature.CurrentImplementation != null);
        }

        /// <summary>
        /// Feature Host module feature updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="FeatureUpdatedEventArgs" /> instance containing the event data.</param>
        private void HandleProductModeHostModuleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Same rule for the product mode module, so an unsupported or unimplemented mode
            // feature is switched off whenever it is updated.
            this.productModeHostModule.SetIsActive(e.NewFeature.Name, e.NewFeature.IsSupported && e.NewFeature.CurrentImplementation != null);
        }

        private void HandleFeatureHostModuleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Feature plug-in updates are not auto-activated like the other two modules; listeners
            // receive the module's own arguments.
            this.RaiseEvent(this.featureHostModuleHandler, e);
        }

        /// <summary>
        /// Feature Host module active feature updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="FeatureUpdatedEventArgs" /> instance containing the event data.</param>
        private void HandleFeatureHostModuleActiveFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Only an active feature yields a plug-in; when the feature went inactive the event
            // still fires, carrying null, which tells listeners the feature plug-in was cleared.
            object plugin = e.NewFeature.IsActive ? this.GetPlugInInstance(e.NewFeature.CurrentImplementation, this.featurePlugInHostModule) : null;
            this.RaiseEvent(this.featurePlugInChangedHandler, new PlugInChangedEventArgs(plugin));
        }

        /// <summary>
        /// Feature Host module active feature updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="FeatureUpdatedEventArgs" /> instance containing the event data.</param>
        private void HandleProductInfoHostModuleActiveFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Same pattern for the product info module: an active feature gives its instance, an
            // inactive one gives null.
            object plugin = e.NewFeature.IsActive ? this.GetPlugInInstance(e.NewFeature.CurrentImplementation, this.productInfoHostModule) : null;
            this.RaiseEvent(this.productInfoPlugInChangedHandler, new PlugInChangedEventArgs(plugin));
        }

        /// <summary>
        /// Feature Host module active feature updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="FeatureUpdatedEventArgs" /> instance containing the event data.</param>
        private void HandleProductModeHostModuleActiveFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            // Same pattern for the product mode module, feeding ProductModePlugInChanged.
            object plugin = e.NewFeature.IsActive ? this.GetPlugInInstance(e.NewFeature.CurrentImplementation, this.productModeHostModule) : null;
            this.RaiseEvent(this.productModePlugInChangedHandler, new PlugInChangedEventArgs(plugin));
        }

        /// <summary>
        /// Gets the currentplugin.
        /// </summary>
        /// <param name="module">Feature host module.</param>
        /// <returns>The current plugin.</returns>
        private object GetCurrentPlugIn(IFeatureHostModule module)
        {
            // Scans every feature of the module and keeps the implementation of the last active
            // one; e.g. A active, B inactive, C active gives C's implementation, and no active
            // feature leaves null.
            var features = module.GetFeatures();
            FeatureImplementation currentImplementation = null;
            foreach (var feature in features)
            {
                if (feature.IsActive)
                {
                    currentImplementation = feature.CurrentImplementation;
                }
            }

            // A null implementation comes back as a null plug-in.
            return this.GetPlugInInstance(currentImplementation, module);
        }

        /// <summary>
        /// Raises event with specific type of EventArgs.
        /// </summary>
        /// <typeparam name="T">EventArgs.</typeparam>
        /// <param name="handler">Handler for event.</param>
        /// <param name="args">Argument for handler.</param>
        private void RaiseEvent<T>(EventHandler<T> handler, T args)
            where T : EventArgs
        {
            // A null handler means no subscribers, so the event is skipped.
            if (handler != null)
            {
                // Delegate does not override ToString, so the trace records the handler's type
                // name, not the subscribed methods.
                Tracer<ProductSupportToolForStoreMainFormModel>.WriteInformation(handler.ToString());
                // Invoked synchronously on the thread that raised the underlying event, with this
                // model as sender rather than the host module.
                handler(this, args);
            }
        }

        /// <summary>
        /// Handles Applications the network mode current mode changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void HandleApplicationNetworkModeCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            // Forwards the network mode arguments unchanged, only replacing the sender with the
            // model.
            this.RaiseEvent(this.applicationNetworkModeChangedHandler, e);
        }
    }
}
