/*
 * Implements the main window as the view half of a model-view-presenter pair. The constructor
 * stores the injected services and builds the model and presenter. Initialize then creates the
 * controls, hands each embedded control its services and lets the presenter start. From then on
 * the presenter drives the window through view methods: it rebuilds the feature menus, swaps
 * plug-in controls into three host areas and opens modal dialogs, while a second presenter drives
 * the status strip. Most view methods re-enter themselves on the UI thread through Invoke, and
 * user clicks flow back from event handlers into one of the two presenters.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.MultiTools.ActionReportLog;
    using Nokia.CareSuite.PlugIns.ConnectionSelection;
    using Nokia.CareSuite.PlugIns.DataPackageSelection;
    using Nokia.CareSuite.PlugIns.DataPackageSelection.Dialogs;
    using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
    using Nokia.CareSuite.PlugIns.Downloads;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;
    using Feature = Nokia.CareSuite.PlugIns.FeatureLayout.Feature;
    using Nokia.CareSuite.PlugIns.FeatureSelection;
    using Nokia.CareSuite.PlugIns.FeatureSupport;
    using Nokia.CareSuite.PlugIns.FirmwareDownload;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.CareSuite.PlugIns.OpenProduct;
    using Nokia.CareSuite.PlugIns.PreferencesEditor;
    using Nokia.CareSuite.PlugIns.ProductInfo;
    using Nokia.CareSuite.PlugIns.ProductInformation;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
    using Nokia.CareSuite.PlugIns.SupportedProducts;
    using Nokia.CareSuite.PlugIns.WelcomeScreen;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using AboutDialog = Nokia.CareSuite.WinForms.Forms.AboutDialog;

    /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Summary/*'/>
    public class ProductSupportToolForStoreMainFormView : CareSuiteForm, IProductSupportToolForStoreMainFormView, IStatusStripView
    {
        /// <summary>
        /// Scheduler that is passed only to the connection selection control during Initialize; no
        /// other code in this form calls it.
        /// </summary>
        private readonly IDeviceOperationScheduler deviceOperationScheduler;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="connectionManager"]/*'/>
        private readonly IConnectionManager connectionManager;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="selectedConnection"]/*'/>
        private readonly ISelectedConnection selectedConnection;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="reporting"]/*'/>
        private readonly IActionReporting reporting;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="preferences"]/*'/>
        private readonly IPreferences preferences;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="selectedProduct"]/*'/>
        private readonly ISelectedProduct selectedProduct;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featuresControl"]/*'/>
        private readonly IFeatureLayout featureLayout;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featureHost"]/*'/>
        private readonly IFeatureHost featureHost;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featurePlugInHostModule"]/*'/>
        private readonly IFeatureHostModule featurePlugInHostModule;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featureSupportOverrides"]/*'/>
        private readonly IFeatureSupportOverrides featureSupportOverrides;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featureSupportOverridesWriter"]/*'/>
        private readonly IFeatureSupportOverridesWriter featureSupportOverridesWriter;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="productInformation"]/*'/>
        private readonly IProductInformation productInformation;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="applicationNetworkMode"]/*'/>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="downloadManager"]/*'/>
        private readonly IDownloadManager downloadManager;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="preferencesEditor"]/*'/>
        private readonly PreferencesEditorView preferencesEditor = new PreferencesEditorView();

        /// <summary>
        /// Model bound to the long-lived preferences editor in Initialize; ShowPreferences later
        /// shows that same editor instance each time.
        /// </summary>
        private readonly IPreferencesEditorModel preferencesEditorModel;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="dataPackageSelection"]/*'/>
        private readonly IDataPackageSelection dataPackageSelection;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="applicationInfo"]/*'/>
        private readonly IApplicationInfo applicationInfo;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="fiRe"]/*'/>
        private readonly IFiRe fiRe;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="statusStripPresenter"]/*'/>
        private StatusStripPresenter statusStripPresenter;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="featuresCount"]/*'/>
        private int featuresCount;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="firmwareDownload"]/*'/>
        private FirmwareDownloadView firmwareDownload;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="applicationConfiguration"]/*'/>
        private IApplicationConfiguration applicationConfiguration;

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Field[@name="productSupportConfigurationReader"]/*'/>
        private IProductSupportConfigurationReader productSupportConfigurationReader;

        /// <summary>
        /// Set from the dialog's check box after each interaction dialog that is shown. Once it is
        /// true, ShowInteractionDialog stops showing the dialog and replays the stored answer for
        /// the life of the form.
        /// </summary>
        private bool dontShowDialogAgain;

        /// <summary>
        /// Answer from the last interaction dialog that was actually shown; every later call
        /// returns it unchanged while the dialog is suppressed.
        /// </summary>
        private DialogResult dialogResult;

        /// <summary>
        /// Container created first in InitializeComponent; it owns the two context menus and the
        /// two paint proxies built there, which take it as their constructor argument.
        /// </summary>
        private IContainer components;
        private ConnectionSelectionView connectionSelectionControl;
        /// <summary>
        /// Outer split: the left side hosts the middle area, and the right side hosts phone
        /// information and the action report log. Only the right side can be collapsed.
        /// </summary>
        private CollapsibleSplitContainer mainSplitContainer;
        /// <summary>
        /// Upper panel holds the phone information tabs and keeps at least 200 pixels.
        /// SetActionReportLogVisibility collapses the lower panel, which holds the action report
        /// log.
        /// </summary>
        private CollapsibleSplitContainer rightAreaSplitContainer;
        private OrderableTabControl phoneInfoTabControl;
        /// <summary>
        /// Tab page whose content ShowProductInfoPlugIn replaces and HideProductInfoPlugIn empties;
        /// the designer leaves it empty.
        /// </summary>
        private TabPage phoneInfoTab;
        private OrderableTabControl actionReportLogTabControl;
        private TabPage actionReportLogTab;
        /// <summary>
        /// Top-level menu in the order File, View, Tools, Help. Feature groups are inserted at
        /// index 2, which places them after View and ahead of Tools.
        /// </summary>
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem openConnectionManagementToolStripItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem supportedProductsToolStripMenuItem;
        private ToolStripMenuItem systemInformationToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem aboutApplicationToolStripMenuItem;
        /// <summary>
        /// Has no CheckOnClick, so its check mark changes only through
        /// SetWorkOfflineToolStripMenuItemChecked; a click just notifies the main presenter.
        /// </summary>
        private ToolStripMenuItem workOfflineToolStripMenuItem;
        /// <summary>
        /// The only item here with CheckOnClick, so a click flips its check mark before the Click
        /// handler reads it.
        /// </summary>
        private ToolStripMenuItem actionReportLogToolStripMenuItem;
        private ToolStripMenuItem checkApplicationUpdatesToolStripMenuItem;
        /// <summary>
        /// Its ItemAdded event drives featuresCount and the growth of featuresPanel.
        /// </summary>
        private FeatureSelectionView featuresControl;
        private ActionReportLogView actionReportLogControl;
        /// <summary>
        /// Its height, minus the connection panel and a 30 pixel margin, caps how tall
        /// featuresPanel may become.
        /// </summary>
        private Panel LeftPanel;
        /// <summary>
        /// Docked at the top of LeftPanel and holds the connection, product info and product mode
        /// controls. Its height is subtracted when the features panel is sized.
        /// </summary>
        private Panel connectionSelectionPanel;
        private TopPanelBackgroundPaintProxy connectionPanelPaintProxy;
        /// <summary>
        /// Docked at the bottom of LeftPanel. Code sets its height from the feature count in steps
        /// of 30 pixels, starting from the designer's 30.
        /// </summary>
        private Panel featuresPanel;
        private BottomPanelBackgroundPaintProxy featuresPanelPaintProxy;
        private ToolStripMenuItem openProductToolStripMenuItem;
        private ToolStripMenuItem closeProductToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ProductInfoView productInfoControl;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel textToolStripStatusLabel;
        private ToolStripDropDownButton applicationNetworkModeToolStripDropDownButton;
        private ContextMenuStrip applicationNetworkModeContextMenuStrip;
        private ToolStripMenuItem workOfflineContextMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Holds at most one product-mode plug-in at a time, because ShowProductModePlugIn clears
        /// the panel before adding.
        /// </summary>
        private Panel productModeSelectionPanel;
        private ToolStripDropDownButton dataPackageSelectionToolStripDropDownButton;
        private ContextMenuStrip dataPackageSelectionContextMenuStrip;
        private ToolStripMenuItem openDataPackageLocationToolStripMenuItem;
        private ToolStripMenuItem rescanDataPackagesToolStripMenuItem;
        /// <summary>
        /// Its drop-down shows the direct features at the head, then a separator, then the fixed
        /// Firmware Download item, then any multi-IMEI reader items at the end.
        /// </summary>
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        /// <summary>
        /// Upper panel shows either the welcome screen or one feature plug-in. The lower panel
        /// holds the downloads tab and is the collapsible side.
        /// </summary>
        private CollapsibleSplitContainer midleAreaCollapsibleSplitContainer;
        /// <summary>
        /// Reused instance: hiding only removes it from the panel, so ShowWelcomeScreen can add the
        /// same object back later.
        /// </summary>
        private WelcomeScreenView welcomeScreenControl;
        private OrderableTabControl dpDownloadTabControl;
        private TabPage datapackageDownloadTabPage;
        private DownloadsView downloadsView;
        /// <summary>
        /// Clickable link in the status strip. The status strip presenter sets its text and
        /// visibility through IStatusStripView, and a click goes back to that presenter.
        /// </summary>
        private ToolStripStatusLabel dataPackageSelectionToolStripStatusLabel;

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Constructor/*'/>
        [CLSCompliant(false)]
        public ProductSupportToolForStoreMainFormView(
            IConnectionManager connectionManager, 
            ISelectedConnection selectedConnection, 
            IDeviceOperationScheduler deviceOperationScheduler, 
            IActionReporting reporting, 
            IPreferences preferences, 
            IApplicationConfiguration applicationConfiguration, 
            ISelectedProduct selectedProduct, 
            IFeatureLayout featureLayout, 
            IFeatureHost featureHost,
            IFeatureSupportOverrides featureSupportOverrides,
            IFeatureSupportOverridesWriter featureSupportOverridesWriter,
            IFeatureHostModule featurePlugInHostModule,
            IFeatureHostModule productInfoHostModule,
            IFeatureHostModule productModeHostModule,
            IProductInformation productInformation,
            IApplicationNetworkMode applicationNetworkMode, 
            IDownloadManager downloadManager, 
            IPreferencesEditorModel preferencesEditorModel, 
            IDataPackageSelection dataPackageSelection, 
            IApplicationInfo applicationInfo, 
            IProductSupportConfigurationReader productSupportConfigurationReader,
            IFiRe fiRe)
        {
            // Only references are stored here. No control exists yet, because InitializeComponent
            // runs in Initialize, so no view method may be called before Initialize.
            this.connectionManager = connectionManager;
            this.selectedConnection = selectedConnection;
            this.reporting = reporting;
            this.preferences = preferences;
            this.applicationConfiguration = applicationConfiguration;
            this.selectedProduct = selectedProduct;
            this.featureLayout = featureLayout;
            this.featureHost = featureHost;
            this.featurePlugInHostModule = featurePlugInHostModule;
            this.featureSupportOverrides = featureSupportOverrides;
            this.featureSupportOverridesWriter = featureSupportOverridesWriter;
            this.productInformation = productInformation;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.preferencesEditorModel = preferencesEditorModel;
            this.dataPackageSelection = dataPackageSelection;
            this.applicationInfo = applicationInfo;
            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
            this.fiRe = fiRe;
            this.deviceOperationScheduler = deviceOperationScheduler;

            // The model receives all three host modules. The product-info and product-mode modules
            // reach the form only through the model; the feature module is also kept for the
            // features control.
            ProductSupportToolForStoreMainFormModel model = new ProductSupportToolForStoreMainFormModel(
                featureLayout, 
                featureHost,
                featurePlugInHostModule,
                productInfoHostModule,
                productModeHostModule,
                selectedProduct,
                applicationNetworkMode,
                preferences);

            // The presenter is created with this view before any control exists; its own
            // Initialize waits until the end of the form's Initialize.
            this.Presenter = new ProductSupportToolForStoreMainFormPresenter(this, model);
        }

        /// <summary>
        /// Delegate used to marshal the work-offline check-state queries to the UI thread. Both
        /// getters, for the File menu item and the context menu item, share this shape.
        /// </summary>
        private delegate bool IsWorkOfflineToolStripMenuItemCheckedCallback();

        /// <summary>
        /// Two-argument shape for marshalling the network mode button update through Invoke.
        /// </summary>
        private delegate void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);

        /// <summary>
        /// One-argument shape for marshalling SetDataPackageSelectionInfoVisible.
        /// </summary>
        private delegate void SetDataPackageSelectionInfoVisibleCallback(bool visible);

        /// <summary>
        /// Shape for marshalling the warning dialog call, so its DialogResult comes back to the
        /// caller through Invoke.
        /// </summary>
        private delegate DialogResult ShowUserInteractionDialogCallback(string message, string title, MessageBoxButtons buttons);

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Property[@name="Presenter"]/*'/>
        protected ProductSupportToolForStoreMainFormPresenter Presenter { get; private set; }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="Initialize"]/*'/>
        public void Initialize()
        {
            // Must run first, because every later step reads controls that InitializeComponent
            // creates; the renderer and size steps would otherwise meet null fields.
            this.InitializeComponent();
            this.InitializeRenderers();
            // Runs after InitializeComponent so the designer size does not overwrite the
            // full-screen size chosen for 800 by 600 screens.
            this.InitializeMainFormSize();

            // Each embedded view gets its services here rather than in the constructor, because
            // the views only exist after InitializeComponent.
            this.actionReportLogControl.Initialize(this.reporting);

            this.productInfoControl.Initialize(
                this.selectedProduct, 
                this.applicationConfiguration, 
                this.productSupportConfigurationReader, 
                this.reporting);

            // The firmware download form is created once here and reused by every
            // ShowFirmwareDownload call. It takes the main window's icon.
            this.firmwareDownload = new FirmwareDownloadView() { Icon = this.Icon };
            this.firmwareDownload.Initialize(downloadManager, applicationNetworkMode, this.productInformation, this.selectedConnection, this.preferences, this.fiRe);

            this.downloadsView.Initialize(this.downloadManager);

            this.preferencesEditor.Initialize(this.preferencesEditorModel);

            // Created after the controls exist, because it drives status strip items through
            // IStatusStripView; the status strip click handlers dereference this field.
            this.statusStripPresenter = new StatusStripPresenter(
                this,
                new StatusStripModel(this.applicationNetworkMode, this.downloadManager, this.dataPackageSelection));

            // Replaces the designer's fixed application name with the display name from the
            // application info service.
            this.welcomeScreenControl.ApplicationName = this.applicationInfo.ApplicationDisplayName;

            // Subscribing before featuresControl.Initialize means that items added during that
            // call already count toward featuresCount and already grow featuresPanel.
            this.featuresControl.ItemAdded += this.HandleFeaturesControlItemAdded;
            this.featuresControl.Initialize(this.featurePlugInHostModule, this.featureLayout);

            this.connectionSelectionControl.Initialize(
                this.deviceOperationScheduler, 
                this.connectionManager, 
                this.selectedConnection, 
                this.preferences);

            // Last step: every control and embedded view is ready, so the presenter may now call
            // back into any view method.
            this.Presenter.Initialize();
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.SetToolMainMenuItems"]/*'/>
        public void SetToolMainMenuItems(IFeatureGroup featureGroup, bool multiImeiInstalled)
        {
            // A call from a worker thread is re-routed through Invoke and blocks until the UI
            // thread has built the menus; the re-entered call then takes the normal path.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.SetToolMainMenuItems(featureGroup, multiImeiInstalled)));
                return;
            }

            ToolStripItemCollection menuItems = this.toolsToolStripMenuItem.DropDownItems;

            // Each child group becomes its own top-level menu. Since every group goes to index 2,
            // groups A then B end up ordered File, View, B, A, Tools, Help.
            foreach (IFeatureGroup features in featureGroup.FeatureGroups)
            {
                this.AddFeaturesFromFeatureGroup(features, this.mainMenuStrip.Items);
            }

            // A separator is added at the head of Tools only when the group has direct features;
            // it keeps them apart from Firmware Download.
            if (featureGroup.Features.Count != 0)
            {
                menuItems.Insert(0, new ToolStripSeparator());
            }

            // Each feature is inserted at index 0, so features f1 then f2 give f2, f1, separator,
            // Firmware Download. The direct features appear in reverse order above the separator.
            foreach (var feature in featureGroup.Features)
            {
                // Unsupported features appear as disabled items. Name carries the feature name,
                // which is the key for click dispatch and for later updates in FindItemAndUpdate.
                ToolStripMenuItem menuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };

                menuItem.Click += this.HandleMenuItemClick;

                if (feature.Icon != null)
                {
                    // Items without an icon simply show text; the icon is turned into a bitmap
                    // because a menu item's Image takes an Image, not an Icon.
                    menuItem.Image = feature.Icon.ToBitmap();
                }

                menuItems.Insert(0, menuItem);
            }
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.UpdateMenuItem"]/*'/>
        public void UpdateMenuItem(Feature menuItem)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.UpdateMenuItem(menuItem)));
                return;
            }

            // Searches the whole menu tree from the top-level items, so the feature may sit in
            // Tools or in any depth of a feature-group menu.
            this.FindItemAndUpdate(this.mainMenuStrip.Items, menuItem);
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowInteractionDialog"]/*'/>
        public DialogResult ShowInteractionDialog(string interactionMessage)
        {
            if (this.InvokeRequired)
            {
                // Marshals through a Func delegate so the answer given on the UI thread reaches
                // the worker thread as the return value.
                return (DialogResult)this.Invoke(new Func<string, DialogResult>(this.ShowInteractionDialog), new object[] { interactionMessage });
            }

            // After the user ticks the box once, later calls show nothing and return the answer
            // stored from that dialog.
            if (!this.dontShowDialogAgain)
            {
                using (InteractionDialog dlg = new InteractionDialog())
                {
                    dlg.NotificationText = interactionMessage;
                    this.dialogResult = dlg.ShowDialog(this);
                    // Read after ShowDialog returns, so the state of the box when the dialog
                    // closed is what counts.
                    this.dontShowDialogAgain = dlg.DontShowDialogAgainCheckBox;
                }
            }

            return this.dialogResult;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowFeatureManagerDialog"]/*'/>
        public void ShowFeatureManagerDialog()
        {
            // A fresh dialog on each call, owned by this form and disposed by the using block when
            // its modal loop ends.
            using (FeatureSupportView view = new FeatureSupportView())
            {
                view.Icon = this.Icon;
                view.Initialize(this.featureHost, this.featureSupportOverrides, this.featureSupportOverridesWriter);
                view.ShowDialog(this);
            }
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowSupportedProductsDialog"]/*'/>
        public void ShowSupportedProductsDialog()
        {
            // Same pattern as the feature manager dialog: a new modal view per call, given the
            // configuration services and then disposed.
            using (SupportedProductsView view = new SupportedProductsView())
            {
                view.Icon = this.Icon;
                view.Initialize(this.applicationConfiguration, this.productSupportConfigurationReader);
                view.ShowDialog(this);
            }
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowOpenProductDialog"]/*'/>
        public void ShowOpenProductDialog()
        {
            // A new open-product dialog per call. It receives the selected product so the user's
            // choice can be applied there.
            using (OpenProductView view = new OpenProductView())
            {
                view.Icon = this.Icon;
                view.Initialize(this.applicationConfiguration, this.productSupportConfigurationReader, this.selectedProduct);
                view.ShowDialog(this);
            }
        }
        
        
        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.SetCloseProductToolStripMenuItemEnabledProperty"]/*'/>
        public void SetCloseProductToolStripMenuItemEnabledProperty(bool propertyValue)
        {
            // Touches the control directly with no InvokeRequired check, so the caller must
            // already be on the UI thread.
            this.closeProductToolStripMenuItem.Enabled = propertyValue;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.HideFeaturePlugIn"]/*'/>
        public void HideFeaturePlugIn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.HideFeaturePlugIn));
                return;
            }

            // Clear removes whatever Panel1 holds, including the welcome screen. WinForms does not
            // dispose controls removed this way, so the same plug-in instance can be shown again
            // later.
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Clear();
        }
        
        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowWelcomeScreen"]/*'/>
        public void ShowWelcomeScreen()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ShowWelcomeScreen));
                return;
            }

            // If the welcome screen is already shown, the early return avoids removing and
            // re-adding it and the relayout that would cause.
            if (this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Contains(this.welcomeScreenControl))
            {
                return;
            }

            // Any plug-in is removed first, so the upper area ends up with the welcome screen
            // alone.
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Clear();
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Add(this.welcomeScreenControl);
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.HideWelcomeScreen"]/*'/>
        public void HideWelcomeScreen()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.HideWelcomeScreen));
                return;
            }

            // Removes only the welcome screen and leaves any plug-in in place; HideFeaturePlugIn,
            // by contrast, clears everything.
            if (this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Contains(this.welcomeScreenControl))
            {
                this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Remove(this.welcomeScreenControl);
            }
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowFeaturePlugIn"]/*'/>
        public void ShowFeaturePlugIn(object instance)
        {
            if (this.InvokeRequired)
            {
                // Marshals through Action<object>; the object array carries the instance over to
                // the UI thread.
                this.Invoke(new Action<object>(this.ShowFeaturePlugIn), new object[] { instance });
                return;
            }

            // The plug-in arrives as object. Anything that is not a Control, including null,
            // throws InvalidOperationException on the UI thread, and Invoke passes it back to a
            // worker-thread caller.
            Control feature = instance as Control;
            if (feature == null)
            {
                throw new InvalidOperationException("Cannot display feature");
            }

            // Showing the instance that is already displayed does nothing, so repeated presenter
            // calls cost no relayout.
            if (this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Contains(feature))
            {
                return;
            }

            // Fill docking is set before the control joins the panel, so it fills the whole area
            // as soon as it is added.
            feature.Dock = DockStyle.Fill;
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Clear();
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Add(feature);
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.HideProductInfoPlugIn"]/*'/>
        public void HideProductInfoPlugIn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.HideProductInfoPlugIn));
                return;
            }

            this.phoneInfoTab.Controls.Clear();
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowProductInfoPlugIn"]/*'/>
        public void ShowProductInfoPlugIn(object instance)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(this.ShowProductInfoPlugIn), new object[] { instance });
                return;
            }

            // Applies the same rule as ShowFeaturePlugIn, but the target is the phone information
            // tab.
            Control productInfo = instance as Control;
            if (productInfo == null)
            {
                throw new InvalidOperationException("Cannot display feature");
            }

            // Control.Contains checks every descendant of the tab, not only direct children, so an
            // instance nested deeper also counts as already shown.
            if (this.phoneInfoTab.Contains(productInfo))
            {
                return;
            }

            productInfo.Dock = DockStyle.Fill;
            this.phoneInfoTab.Controls.Clear();
            this.phoneInfoTab.Controls.Add(productInfo);
        }

        /// <summary>
        /// Empties the product-mode panel under the product info control. Like the other Hide
        /// methods it marshals first, and it does not dispose the removed control.
        /// </summary>
        public void HideProductModePlugIn()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.HideProductModePlugIn));
                return;
            }

            this.productModeSelectionPanel.Controls.Clear();
        }

        /// <summary>
        /// Applies the one-control rule of ShowFeaturePlugIn to the product-mode panel. Input that
        /// is not a Control throws, the current instance is left alone, and any other control
        /// replaces the panel contents.
        /// </summary>
        public void ShowProductModePlugIn(object instance)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(this.ShowProductModePlugIn), new object[] { instance });
                return;
            }

            Control productMode = instance as Control;
            if (productMode == null)
            {
                throw new InvalidOperationException("Cannot display feature");
            }

            if (this.productModeSelectionPanel.Controls.Contains(productMode))
            {
                return;
            }

            productMode.Dock = DockStyle.Fill;
            this.productModeSelectionPanel.Controls.Clear();
            this.productModeSelectionPanel.Controls.Add(productMode);
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.IsWorkOfflineToolStripMenuItemChecked"]/*'/>
        public bool IsWorkOfflineToolStripMenuItemChecked()
        {
            if (this.InvokeRequired)
            {
                // Invoke returns object, so the bool produced on the UI thread is unboxed here.
                return (bool)this.Invoke(new IsWorkOfflineToolStripMenuItemCheckedCallback(this.IsWorkOfflineToolStripMenuItemChecked));
            }

            return this.workOfflineToolStripMenuItem.Checked;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.SetWorkOfflineToolStripMenuItemChecked"]/*'/>
        public void SetWorkOfflineToolStripMenuItemChecked(bool isChecked)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.SetWorkOfflineToolStripMenuItemChecked), new object[] { isChecked });
                return;
            }

            // Setting Checked in code does not raise Click, so this setter never calls back into
            // HandleWorkOfflineToolStripMenuItemClicked.
            this.workOfflineToolStripMenuItem.Checked = isChecked;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IProductSupportToolForStoreMainFormView.ShowPreferences"]/*'/>
        public void ShowPreferences()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ShowPreferences));
                return;
            }

            // The editor is a long-lived field, so each call shows the same instance again;
            // closing a modal form hides it rather than disposing it. The icon is refreshed before
            // every showing.
            this.preferencesEditor.Icon = this.Icon;
            this.preferencesEditor.ShowDialog(this);
        }

        /// <summary>
        /// An explicit interface member, so the presenter reaches it only through
        /// IProductSupportToolForStoreMainFormView.
        /// </summary>
        void IProductSupportToolForStoreMainFormView.SetActionReportLogVisibility(bool showActionReportLog)
        {
            if (this.InvokeRequired)
            {
                // Explicit interface members are reachable only through a cast, which is why the
                // delegate is built from one.
                this.Invoke(new Action<bool>(((IProductSupportToolForStoreMainFormView)this).SetActionReportLogVisibility), new object[] { showActionReportLog });
                return;
            }

            // Collapsing Panel2 hides the action report log while the phone information panel
            // above takes the space.
            this.rightAreaSplitContainer.Panel2Collapsed = !showActionReportLog;

            // The check mark is written only when it differs. After a click, CheckOnClick has
            // already set it, so the value is left as it is.
            if (this.actionReportLogToolStripMenuItem.Checked != showActionReportLog)
            {
                this.actionReportLogToolStripMenuItem.Checked = showActionReportLog;
            }
            
        }

        void IProductSupportToolForStoreMainFormView.ShowFirmwareDownload()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IProductSupportToolForStoreMainFormView)this).ShowFirmwareDownload));
                return;
            }

            // Reuses the single form built in Initialize; ShowDialog blocks until the user closes
            // it.
            this.firmwareDownload.Icon = this.Icon;
            this.firmwareDownload.ShowDialog(this);
        }

        void IProductSupportToolForStoreMainFormView.AddMultiImeiReaderToolItem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IProductSupportToolForStoreMainFormView)this).AddMultiImeiReaderToolItem));
                return;
            }

            // Appended at the end of Tools, after Firmware Download, so later insertions at index
            // 0 never move it. Each call adds one more item.
            ToolStripMenuItem multiImeiMenuItem = new ToolStripMenuItem()
            {
                Enabled = true, 
                Text = Properties.Resources.ToolStripItem_Text_MultiImeiReader
            };

            // The click is forwarded to the main presenter's HandleOpenMultiImeiReader.
            multiImeiMenuItem.Click += this.HandleMultiImeiReaderToolStripClick;
            this.toolsToolStripMenuItem.DropDownItems.Add(multiImeiMenuItem);
        }

        void IProductSupportToolForStoreMainFormView.ShowAboutDialog()
        {
            // A new about dialog per call, owned by this form and disposed once closed. It has no
            // InvokeRequired check.
            using (AboutDialog aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog(this);
            }
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowUserInteractionDialog"]/*'/>
        DialogResult IStatusStripView.ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                // The three arguments are passed in an object array, and the DialogResult returns
                // through Invoke as object.
                return (DialogResult)this.Invoke(new ShowUserInteractionDialogCallback(((IStatusStripView)this).ShowUserInteractionDialog), new object[] { message, title, buttons });
            }

            // The application icon comes from resources. Returning from inside the using block
            // still disposes the dialog after ShowDialog has produced its result.
            using (WarningDialog dlg = new WarningDialog(message, title, buttons, Properties.Resources.ApplicationIcon))
            {
                return dlg.ShowDialog(this);
            }
        }
        
        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.SetDataPackageSelectionInfoVisible"]/*'/>
        void IStatusStripView.SetDataPackageSelectionInfoVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetDataPackageSelectionInfoVisibleCallback(((IStatusStripView)this).SetDataPackageSelectionInfoVisible), new object[] { visible });
                return;
            }

            // Only toggles the link's visibility; its text is changed by the two setters below.
            this.dataPackageSelectionToolStripStatusLabel.Visible = visible;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageSelectionCompleteInfoText"]/*'/>
        void IStatusStripView.SetDataPackageSelectionCompleteInfoText()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionCompleteInfoText));
                return;
            }

            // The completion text comes from resources. The error setter below writes the other
            // resource string into the same label, so whichever setter ran last decides what the
            // label says.
            this.dataPackageSelectionToolStripStatusLabel.Text = Properties.Resources.DataPackageSelectionCompleteText;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageSelectionErrorInfoText"]/*'/>
        void IStatusStripView.SetDataPackageSelectionErrorInfoText()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionErrorInfoText));
                return;
            }

            this.dataPackageSelectionToolStripStatusLabel.Text = Properties.Resources.DataPackageSelectionErrorText;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageSelectionBusyAnimation"]/*'/>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolStripDropDown.set_Image(System.Drawing.Image)", Justification = "UI element")]
        void IStatusStripView.SetDataPackageSelectionBusyAnimation()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionBusyAnimation));
                return;
            }

            // The busy, selected, not-available and error setters all replace the image on one
            // button, so the last call wins. The designer starts the button as not available.
            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.BusyAnimation;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageSelectedImage"]/*'/>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolStripDropDown.set_Image(System.Drawing.Image)", Justification = "UI element")]
        void IStatusStripView.SetDataPackageSelectedImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectedImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageSelected;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageNotAvailableImage"]/*'/>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolStripDropDown.set_Image(System.Drawing.Image)", Justification = "UI element")]
        void IStatusStripView.SetDataPackageNotAvailableImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageNotAvailableImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageNotAvailable;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.ShowDataPackageSelectionErrorImage"]/*'/>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolStripDropDown.set_Image(System.Drawing.Image)", Justification = "UI element")]
        void IStatusStripView.SetDataPackageSelectionErrorImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(((IStatusStripView)this).SetDataPackageSelectionErrorImage));
                return;
            }

            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageSelectionError1;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.SetOpenDataPackageLocationMenuItemEnabled"]/*'/>
        void IStatusStripView.SetOpenDataPackageLocationMenuItemEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IStatusStripView)this).SetOpenDataPackageLocationMenuItemEnabled), new object[] { enabled });
                return;
            }

            // Enables or disables only Open data package location; the designer starts it
            // disabled.
            this.openDataPackageLocationToolStripMenuItem.Enabled = enabled;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.SetDataPackageSelectionContextMenuEnabled"]/*'/>
        void IStatusStripView.SetDataPackageSelectionContextMenuEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IStatusStripView)this).SetDataPackageSelectionContextMenuEnabled), new object[] { enabled });
                return;
            }

            // Disabling the whole context menu blocks both Open location and Rescan at once. The
            // setter above switches the single item.
            this.dataPackageSelectionContextMenuStrip.Enabled = enabled;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.SetWorkOfflineContextMenuItemChecked"]/*'/>
        void IStatusStripView.SetWorkOfflineContextMenuItemChecked(bool isChecked)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(((IStatusStripView)this).SetWorkOfflineContextMenuItemChecked), new object[] { isChecked });
                return;
            }

            // Neither Work Offline item has CheckOnClick, so this check mark changes only through
            // this setter, independent of the File menu item.
            this.workOfflineContextMenuItem.Checked = isChecked;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.IsWorkOfflineContextMenuItemChecked"]/*'/>
        [SuppressMessage("Microsoft.Style", "CA1502:AvoidExcessiveComplexity", Justification = "Refactored")]
        bool IStatusStripView.IsWorkOfflineContextMenuItemChecked()
        {
            if (this.InvokeRequired)
            {
                // Reuses the delegate type declared for the File menu getter, since both take no
                // arguments and return bool.
                return (bool)this.Invoke(new IsWorkOfflineToolStripMenuItemCheckedCallback(((IStatusStripView)this).IsWorkOfflineContextMenuItemChecked));
            }

            return this.workOfflineContextMenuItem.Checked;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="IStatusStripView.SetApplicationNetworkModeToolStripDropDownButtonContent"]/*'/>
        void IStatusStripView.SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetApplicationNetworkModeToolStripDropDownButtonContent(((IStatusStripView)this).SetApplicationNetworkModeToolStripDropDownButtonContent), new object[] { text, image });
                return;
            }

            // Text and image are set in the same UI-thread call. The designer starts the button as
            // Online with the online image.
            this.applicationNetworkModeToolStripDropDownButton.Text = text;
            this.applicationNetworkModeToolStripDropDownButton.Image = image;
        }

        /// <include file='Documents.xml' path='//Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnClosing"]/*'/>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base runs first so Closing subscribers can cancel. The presenter learns of the
            // exit only when the close will go ahead.
            base.OnClosing(e);

            if (!e.Cancel)
            {
                this.Presenter.HandleApplicationExiting();
            }
        }

        /// <summary>
        /// Builds one top-level menu for a feature group, its nested submenus and its feature
        /// items, then places it on the main menu.
        /// </summary>
        private void AddFeaturesFromFeatureGroup(IFeatureGroup featureGroup, ToolStripItemCollection dropDownItems)
        {
            // Inserting an ampersand after the first character makes the second letter the Alt
            // mnemonic; "Flash" becomes "F&lash". An empty name makes String.Insert throw
            // ArgumentOutOfRangeException.
            string toolStripFeatureGroupName = featureGroup.Name.Insert(1, "&");
            ToolStripMenuItem featureGroupMainItem = new ToolStripMenuItem(toolStripFeatureGroupName);

            // Nested groups are added before the group's own features, so submenus are listed
            // above the feature items.
            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (IFeatureGroup nestedFeatureGroup in featureGroup.FeatureGroups)
                {
                    this.AddFeaturesFromNestedFeatureGroup(nestedFeatureGroup, featureGroupMainItem.DropDownItems);
                }
            }

            foreach (var feature in featureGroup.Features)
            {
                // Built the same way as the Tools items, with Name carrying the feature key for
                // clicks and updates.
                ToolStripMenuItem menuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };

                menuItem.Click += this.HandleMenuItemClick;

                if (feature.Icon != null)
                {
                    menuItem.Image = feature.Icon.ToBitmap();
                }

                featureGroupMainItem.DropDownItems.Add(menuItem);
            }

            // Index 2 lies right after File and View. Each group is inserted at that same index,
            // so groups appear in reverse order ahead of Tools.
            dropDownItems.Insert(2, featureGroupMainItem);
        }

        /// <summary>
        /// Nested levels differ from the top level in two ways: the name gets no ampersand, and
        /// each item is appended, so siblings keep the order in which they were given.
        /// </summary>
        private void AddFeaturesFromNestedFeatureGroup(IFeatureGroup featureGroup, ToolStripItemCollection dropDownItems)
        {
            ToolStripMenuItem featureGroupMainItem = new ToolStripMenuItem(featureGroup.Name);

            if (featureGroup.FeatureGroups.Count > 0)
            {
                foreach (IFeatureGroup nestedFeatureGroup in featureGroup.FeatureGroups)
                {
                    // Recurses once for each deeper group; the depth of the group tree alone
                    // limits the recursion.
                    this.AddFeaturesFromNestedFeatureGroup(nestedFeatureGroup, featureGroupMainItem.DropDownItems);
                }
            }

            foreach (var feature in featureGroup.Features)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(feature.DisplayName)
                {
                    Enabled = feature.IsSupported,
                    Name = feature.Name
                };

                menuItem.Click += this.HandleMenuItemClick;

                if (feature.Icon != null)
                {
                    menuItem.Image = feature.Icon.ToBitmap();
                }

                featureGroupMainItem.DropDownItems.Add(menuItem);
            }

            dropDownItems.Add(featureGroupMainItem);
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="InitializeMainFormSize"]/*'/>        
        private void InitializeMainFormSize()
        {
            // Only an exact 800 by 600 primary screen triggers this. The form then takes the full
            // screen size instead of its 1008 by 730 designer client size, which would not fit;
            // any other resolution keeps the designer size.
            if (Screen.PrimaryScreen.Bounds.Height == 600 && Screen.PrimaryScreen.Bounds.Width == 800)
            {
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Width = Screen.PrimaryScreen.Bounds.Width;                
            }
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleFeaturesControlItemAdded"]/*'/>
        private void HandleFeaturesControlItemAdded(object sender, EventArgs e)
        {
            // Counts every added item, even after the panel has stopped growing, so
            // SetFeatureControlSize can later size the panel for all of them.
            this.featuresCount++;

            // Grows by one 30 pixel row while the panel is below the cap. With LeftPanel at 706
            // and the connection panel at 307, the cap is 706 - 307 - 30 = 369.
            if (this.featuresPanel.Height < this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30)
            {
                this.featuresPanel.Height += 30;
            }
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleMenuItemClick"]/*'/>
        private void HandleMenuItemClick(object sender, EventArgs e)
        {
            // Ignores senders that are not menu items. Feature items carry their key in Name.
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            // Name holds the feature name set when the item was built in SetToolMainMenuItems or
            // in the group helpers.
            string featureKey = menu.Name;
            this.Presenter.HandleFeatureItemMenuClick(featureKey);
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleFeatureManagerToolStripMenuItemClick"]/*'/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No validation required")]
        private void HandleFeatureManagerToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleFeatureManagerToolStripMenuItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleMultiImeiReaderToolStripClick"]/*'/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No validation required")]
        private void HandleMultiImeiReaderToolStripClick(object sender, EventArgs e)
        {
            // Wired in AddMultiImeiReaderToolItem rather than in the designer, because that item
            // is created at run time.
            this.Presenter.HandleOpenMultiImeiReader();
        }

        /// <summary>
        /// Gives the main menu, the status strip and both status-strip drop-downs the shared custom
        /// renderers. It needs InitializeComponent to have created all four strips.
        /// </summary>
        private void InitializeRenderers()
        {
            this.mainMenuStrip.Renderer = new CareSuiteMenuStripRenderer();
            this.statusStrip.Renderer = new CareSuiteStatusStripRenderer();
            this.applicationNetworkModeContextMenuStrip.Renderer = new CareSuiteMenuStripRenderer();
            this.dataPackageSelectionContextMenuStrip.Renderer = new CareSuiteMenuStripRenderer();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="FindItemAndUpdate"]/*'/>
        private bool FindItemAndUpdate(System.Collections.IEnumerable toolStrips, Feature menuItem)
        {
            // Depth-first walk of the menu tree. It returns true at the first item whose Name
            // matches, so only that one item is updated.
            foreach (ToolStripItem toolItem in toolStrips)
            {
                ToolStripMenuItem toolMenuItem = toolItem as ToolStripMenuItem;
                if (toolMenuItem == null)
                {
                    continue;
                }

                // An item with children is only searched into and is never matched itself. If the
                // feature is not below it, the loop moves on to the next sibling.
                if (toolMenuItem.DropDownItems.Count > 0)
                {
                    bool itemFound = this.FindItemAndUpdate(toolMenuItem.DropDownItems, menuItem);
                    if (!itemFound)
                    {
                        continue;
                    }

                    return true;
                }

                // A leaf matches when its Name equals the feature's Name, the same value assigned
                // when the item was created.
                if (toolMenuItem.Name == menuItem.Name)
                {
                    // Enabled follows support, and the background marks the active feature in
                    // blue; inactive items go back to the system control color.
                    toolMenuItem.Enabled = menuItem.IsSupported;

                    toolMenuItem.BackColor = menuItem.IsActive ?
                        Color.FromArgb(80, 160, 210) : SystemColors.Control;

                    return true;
                }
            }

            // False when nothing matched. UpdateMenuItem discards the result, so an unknown
            // feature is silently ignored.
            return false;
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnOpenConnectionManagementToolStripItemClick"]/*'/>
        private void OnOpenConnectionManagementToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleOpenConnectionManagementToolStripItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnExitToolStripMenuItemClick"]/*'/>
        private void OnExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleExitApplicationToolStripItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnSupportedProductsToolStripMenuItemClick"]/*'/>
        private void OnSupportedProductsToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleSupportedProductsToolStripMenuItemClicked();
        }
        
        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnOpenProductToolStripItemClick"]/*'/>
        private void OnOpenProductToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleOpenProductToolStripMenuItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="OnCloseProductToolStripItemClick"]/*'/>
        private void OnCloseProductToolStripItemClick(object sender, EventArgs e)
        {
            // Disables Close Product right after the presenter handles the click, without waiting
            // for SetCloseProductToolStripMenuItemEnabledProperty.
            this.Presenter.HandleCloseProductToolStripMenuItemClicked();
            this.closeProductToolStripMenuItem.Enabled = false;
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleWorkOfflineToolStripMenuItemClicked"]/*'/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No validation required")]
        private void HandleWorkOfflineToolStripMenuItemClicked(object sender, EventArgs e)
        {
            // The File menu's Work Offline goes to the main presenter, while the status-strip
            // context item below goes to the status strip presenter.
            this.Presenter.HandleWorkOfflineToolStripMenuItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleWorkOfflineContextMenuItemClicked"]/*'/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No validation required")]
        private void HandleWorkOfflineContextMenuItemClicked(object sender, EventArgs e)
        {
            // Depends on Initialize having created statusStripPresenter; the three data-package
            // handlers below share that requirement.
            this.statusStripPresenter.OnWorkOfflineContextMenuItemClicked();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandlePreferencesToolStripMenuItemClick"]/*'/>
        private void HandlePreferencesToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandlePreferencesToolStripMenuItemClick();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleActionReportLogToolStripMenuClick"]/*'/>
        private void HandleActionReportLogToolStripMenuClick(object sender, EventArgs e)
        {
            // With CheckOnClick, Checked is toggled before Click is raised, so the presenter
            // receives the new state. The cast expects this handler to be wired only to a menu
            // item.
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            this.Presenter.HandleActionReportLogToolStripMenuClicked(menu.Checked);
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleProductSupportToolForStoreMainFormViewSizeChanged"]/*'/>
        private void HandleProductSupportToolForStoreMainFormViewSizeChanged(object sender, EventArgs e)
        {
            // downloadsView exists once InitializeComponent has built the controls. The check
            // keeps a resize from reaching panel sizing before that.
            if (this.downloadsView != null)
            {
                this.SetFeatureControlSize();
            }
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="DataPackageSelectionToolStripStatusLabelClick"]/*'/>
        private void DataPackageSelectionToolStripStatusLabelClick(object sender, EventArgs e)
        {
            // Clicking the status label link asks the status strip presenter to open data package
            // information.
            this.statusStripPresenter.HandleOpenDataPackageInformationMenuItemClick();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleOpenDataPackageLocationToolStripMenuItemClick"]/*'/>
        private void HandleOpenDataPackageLocationToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleOpenDataPackageLocationMenuItemClick();
        }
        
        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleRescanDataPackagesToolStripMenuItemClick"]/*'/>
        private void HandleRescanDataPackagesToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.statusStripPresenter.HandleRescanDataPackagesMenuItemClick();
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleAboutDialogToolStripMenuItemClick"]/*'/>
        private void HandleAboutDialogToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleAboutDialogToolStripMenuItemClick();
        }

        /// <summary>
        /// Sizes the panel from scratch: one 30 pixel row per feature plus one extra row, capped at
        /// the bound. Five features give 180; twelve give 390, which a bound of 369 cuts to 369.
        /// </summary>
        private void SetFeatureControlSize()
        {
            this.featuresPanel.Height = 30 * (this.featuresCount + 1);
            if (this.featuresPanel.Height > this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30)
            {
                this.featuresPanel.Height = this.LeftPanel.Height - this.connectionSelectionPanel.Height - 30;
            }
        }

        /// <include file='Documents.xml' path='Documents/Presenter/ProductSupportToolForStoreMainFormView/Method[@name="HandleFirmwareDownloadToolStripItemClick"]/*'/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No validation or null checking needed")]
        private void HandleFirmwareDownloadToolStripItemClick(object sender, EventArgs e)
        {
            this.Presenter.HandleFirmwareDownloadToolStripItemClick();
        }

        /// <summary>
        /// Builds the control tree with layout suspended, then resumes it. Controls dock in reverse
        /// order of adding: the menu strip, added last, spans the full width first, then the left
        /// panel, then the status strip to its right, and the main split container fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProductSupportToolForStoreMainFormView));
            this.mainSplitContainer = new CollapsibleSplitContainer();
            this.midleAreaCollapsibleSplitContainer = new CollapsibleSplitContainer();
            this.welcomeScreenControl = new WelcomeScreenView();
            this.dpDownloadTabControl = new OrderableTabControl();
            this.datapackageDownloadTabPage = new TabPage();
            this.downloadsView = new DownloadsView();
            this.rightAreaSplitContainer = new CollapsibleSplitContainer();
            this.phoneInfoTabControl = new OrderableTabControl();
            this.phoneInfoTab = new TabPage();
            this.actionReportLogTabControl = new OrderableTabControl();
            this.actionReportLogTab = new TabPage();
            this.actionReportLogControl = new ActionReportLogView();
            this.mainMenuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new ToolStripMenuItem();
            this.openConnectionManagementToolStripItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.openProductToolStripMenuItem = new ToolStripMenuItem();
            this.closeProductToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.workOfflineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.actionReportLogToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.supportedProductsToolStripMenuItem = new ToolStripMenuItem();
            this.systemInformationToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.aboutApplicationToolStripMenuItem = new ToolStripMenuItem();
            this.checkApplicationUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.LeftPanel = new Panel();
            this.featuresPanel = new Panel();
            this.featuresControl = new FeatureSelectionView();
            this.connectionSelectionPanel = new Panel();
            this.productModeSelectionPanel = new Panel();
            this.productInfoControl = new ProductInfoView();
            this.connectionSelectionControl = new ConnectionSelectionView();
            this.connectionPanelPaintProxy = new TopPanelBackgroundPaintProxy(this.components);
            this.featuresPanelPaintProxy = new BottomPanelBackgroundPaintProxy(this.components);
            this.statusStrip = new StatusStrip();
            this.textToolStripStatusLabel = new ToolStripStatusLabel();
            this.dataPackageSelectionToolStripStatusLabel = new ToolStripStatusLabel();
            this.dataPackageSelectionToolStripDropDownButton = new ToolStripDropDownButton();
            this.dataPackageSelectionContextMenuStrip = new ContextMenuStrip(this.components);
            this.openDataPackageLocationToolStripMenuItem = new ToolStripMenuItem();
            this.rescanDataPackagesToolStripMenuItem = new ToolStripMenuItem();
            this.applicationNetworkModeToolStripDropDownButton = new ToolStripDropDownButton();
            this.applicationNetworkModeContextMenuStrip = new ContextMenuStrip(this.components);
            this.workOfflineContextMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)this.mainSplitContainer).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((ISupportInitialize)this.midleAreaCollapsibleSplitContainer).BeginInit();
            this.midleAreaCollapsibleSplitContainer.Panel1.SuspendLayout();
            this.midleAreaCollapsibleSplitContainer.Panel2.SuspendLayout();
            this.midleAreaCollapsibleSplitContainer.SuspendLayout();
            this.dpDownloadTabControl.SuspendLayout();
            this.datapackageDownloadTabPage.SuspendLayout();
            ((ISupportInitialize)this.rightAreaSplitContainer).BeginInit();
            this.rightAreaSplitContainer.Panel1.SuspendLayout();
            this.rightAreaSplitContainer.Panel2.SuspendLayout();
            this.rightAreaSplitContainer.SuspendLayout();
            this.phoneInfoTabControl.SuspendLayout();
            this.actionReportLogTabControl.SuspendLayout();
            this.actionReportLogTab.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.featuresPanel.SuspendLayout();
            this.connectionSelectionPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.dataPackageSelectionContextMenuStrip.SuspendLayout();
            this.applicationNetworkModeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            this.mainSplitContainer.BackColor = Color.White;
            this.mainSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.mainSplitContainer.Cursor = Cursors.Arrow;
            this.mainSplitContainer.Dock = DockStyle.Fill;
            this.mainSplitContainer.Location = new Point(200, 24);
            this.mainSplitContainer.Margin = new Padding(0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.AutoScroll = true;
            this.mainSplitContainer.Panel1.Controls.Add(this.midleAreaCollapsibleSplitContainer);
            this.mainSplitContainer.Panel1MinSize = 450;
            this.mainSplitContainer.Panel2.Controls.Add(this.rightAreaSplitContainer);
            this.mainSplitContainer.Panel2MinSize = 0;
            this.mainSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            this.mainSplitContainer.Size = new Size(808, 684);
            this.mainSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            this.mainSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            this.mainSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageClicked");
            this.mainSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageNormal");
            this.mainSplitContainer.SplitterCollapserImageOffset = new Point(0, 10);
            this.mainSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageRollover");
            this.mainSplitContainer.SplitterDistance = 543;
            this.mainSplitContainer.SplitterWidth = 7;
            this.mainSplitContainer.TabIndex = 16;

            this.midleAreaCollapsibleSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.midleAreaCollapsibleSplitContainer.Cursor = Cursors.Arrow;
            this.midleAreaCollapsibleSplitContainer.Dock = DockStyle.Fill;
            this.midleAreaCollapsibleSplitContainer.Location = new Point(0, 0);
            this.midleAreaCollapsibleSplitContainer.Name = "midleAreaCollapsibleSplitContainer";
            this.midleAreaCollapsibleSplitContainer.Orientation = Orientation.Horizontal;
            this.midleAreaCollapsibleSplitContainer.Panel1.Controls.Add(this.welcomeScreenControl);
            this.midleAreaCollapsibleSplitContainer.Panel1MinSize = 0;
            this.midleAreaCollapsibleSplitContainer.Panel2.Controls.Add(this.dpDownloadTabControl);
            this.midleAreaCollapsibleSplitContainer.Panel2MinSize = 0;
            this.midleAreaCollapsibleSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            this.midleAreaCollapsibleSplitContainer.Size = new Size(543, 684);
            this.midleAreaCollapsibleSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            this.midleAreaCollapsibleSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            this.midleAreaCollapsibleSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("midleAreaCollapsibleSplitContainer.SplitterCollapserImageClicked");
            this.midleAreaCollapsibleSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("midleAreaCollapsibleSplitContainer.SplitterCollapserImageNormal");
            this.midleAreaCollapsibleSplitContainer.SplitterCollapserImageOffset = new Point(5, 0);
            this.midleAreaCollapsibleSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("midleAreaCollapsibleSplitContainer.SplitterCollapserImageRollover");
            this.midleAreaCollapsibleSplitContainer.SplitterDistance = 543;
            this.midleAreaCollapsibleSplitContainer.SplitterWidth = 7;
            this.midleAreaCollapsibleSplitContainer.TabIndex = 2;

            this.welcomeScreenControl.ApplicationName = "Product Support Tool For Store Internal";
            this.welcomeScreenControl.AutoScroll = true;
            this.welcomeScreenControl.AutoScrollMinSize = new Size(300, 0);
            this.welcomeScreenControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.welcomeScreenControl.BackColor = Color.Transparent;
            this.welcomeScreenControl.Dock = DockStyle.Fill;
            this.welcomeScreenControl.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.welcomeScreenControl.Location = new Point(0, 0);
            this.welcomeScreenControl.Margin = new Padding(0);
            this.welcomeScreenControl.Name = "welcomeScreenControl";
            this.welcomeScreenControl.Size = new Size(543, 543);
            this.welcomeScreenControl.TabIndex = 0;

            this.dpDownloadTabControl.AllowDrop = true;
            this.dpDownloadTabControl.Controls.Add(this.datapackageDownloadTabPage);
            this.dpDownloadTabControl.Dock = DockStyle.Fill;
            this.dpDownloadTabControl.Location = new Point(0, 0);
            this.dpDownloadTabControl.Name = "dpDownloadTabControl";
            this.dpDownloadTabControl.Padding = new Point(6, 6);
            this.dpDownloadTabControl.SelectedIndex = 0;
            this.dpDownloadTabControl.Size = new Size(543, 134);
            this.dpDownloadTabControl.TabIndex = 0;

            this.datapackageDownloadTabPage.Controls.Add(this.downloadsView);
            this.datapackageDownloadTabPage.Location = new Point(4, 31);
            this.datapackageDownloadTabPage.Name = "datapackageDownloadTabPage";
            this.datapackageDownloadTabPage.Padding = new Padding(3);
            this.datapackageDownloadTabPage.Size = new Size(535, 99);
            this.datapackageDownloadTabPage.TabIndex = 1;
            this.datapackageDownloadTabPage.Text = "Downloads";
            this.datapackageDownloadTabPage.UseVisualStyleBackColor = true;

            this.downloadsView.Dock = DockStyle.Fill;
            this.downloadsView.Location = new Point(3, 3);
            this.downloadsView.Name = "downloadsView";
            this.downloadsView.Size = new Size(529, 93);
            this.downloadsView.TabIndex = 0;

            this.rightAreaSplitContainer.BackColor = Color.Transparent;
            this.rightAreaSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.rightAreaSplitContainer.Cursor = Cursors.Arrow;
            this.rightAreaSplitContainer.Dock = DockStyle.Fill;
            this.rightAreaSplitContainer.Location = new Point(0, 0);
            this.rightAreaSplitContainer.Name = "rightAreaSplitContainer";
            this.rightAreaSplitContainer.Orientation = Orientation.Horizontal;
            this.rightAreaSplitContainer.Panel1.Controls.Add(this.phoneInfoTabControl);
            this.rightAreaSplitContainer.Panel1MinSize = 200;
            this.rightAreaSplitContainer.Panel2.Controls.Add(this.actionReportLogTabControl);
            this.rightAreaSplitContainer.Panel2MinSize = 0;
            this.rightAreaSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            this.rightAreaSplitContainer.Size = new Size(258, 684);
            this.rightAreaSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            this.rightAreaSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            this.rightAreaSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageClicked");
            this.rightAreaSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageNormal");
            this.rightAreaSplitContainer.SplitterCollapserImageOffset = new Point(5, 0);
            this.rightAreaSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("rightAreaSplitContainer.SplitterCollapserImageRollover");
            this.rightAreaSplitContainer.SplitterDistance = 498;
            this.rightAreaSplitContainer.SplitterWidth = 7;
            this.rightAreaSplitContainer.TabIndex = 0;

            this.phoneInfoTabControl.AllowDrop = true;
            this.phoneInfoTabControl.Controls.Add(this.phoneInfoTab);
            this.phoneInfoTabControl.Dock = DockStyle.Fill;
            this.phoneInfoTabControl.Location = new Point(0, 0);
            this.phoneInfoTabControl.Name = "phoneInfoTabControl";
            this.phoneInfoTabControl.Padding = new Point(6, 6);
            this.phoneInfoTabControl.SelectedIndex = 0;
            this.phoneInfoTabControl.Size = new Size(258, 498);
            this.phoneInfoTabControl.TabIndex = 0;

            this.phoneInfoTab.BackColor = Color.Transparent;
            this.phoneInfoTab.Location = new Point(4, 31);
            this.phoneInfoTab.Name = "phoneInfoTab";
            this.phoneInfoTab.Padding = new Padding(3);
            this.phoneInfoTab.Size = new Size(250, 463);
            this.phoneInfoTab.TabIndex = 0;
            this.phoneInfoTab.Text = "Phone information";

            this.actionReportLogTabControl.AllowDrop = true;
            this.actionReportLogTabControl.Controls.Add(this.actionReportLogTab);
            this.actionReportLogTabControl.Dock = DockStyle.Fill;
            this.actionReportLogTabControl.Location = new Point(0, 0);
            this.actionReportLogTabControl.Name = "actionReportLogTabControl";
            this.actionReportLogTabControl.Padding = new Point(6, 6);
            this.actionReportLogTabControl.SelectedIndex = 0;
            this.actionReportLogTabControl.Size = new Size(258, 179);
            this.actionReportLogTabControl.TabIndex = 0;

            this.actionReportLogTab.BackColor = Color.Transparent;
            this.actionReportLogTab.Controls.Add(this.actionReportLogControl);
            this.actionReportLogTab.Location = new Point(4, 31);
            this.actionReportLogTab.Name = "actionReportLogTab";
            this.actionReportLogTab.Padding = new Padding(3);
            this.actionReportLogTab.Size = new Size(250, 144);
            this.actionReportLogTab.TabIndex = 0;
            this.actionReportLogTab.Text = "Action report log";

            this.actionReportLogControl.Dock = DockStyle.Fill;
            this.actionReportLogControl.Location = new Point(3, 3);
            this.actionReportLogControl.MinimumSize = new Size(0, 20);
            this.actionReportLogControl.Name = "actionReportLogControl";
            this.actionReportLogControl.Size = new Size(244, 138);
            this.actionReportLogControl.TabIndex = 0;

            this.mainMenuStrip.BackColor = Color.FromArgb(89, 90, 90);
            this.mainMenuStrip.Font = new Font("Arial", 8.25F);
            this.mainMenuStrip.ImeMode = ImeMode.On;
            this.mainMenuStrip.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.viewToolStripMenuItem, this.toolsToolStripMenuItem, this.helpToolStripMenuItem });
            this.mainMenuStrip.Location = new Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Padding = new Padding(7, 3, 0, 3);
            this.mainMenuStrip.Size = new Size(1008, 24);
            this.mainMenuStrip.TabIndex = 18;
            this.mainMenuStrip.Text = "menuStrip1";

            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.preferencesToolStripMenuItem, this.openConnectionManagementToolStripItem, this.toolStripSeparator7, this.openProductToolStripMenuItem, this.closeProductToolStripMenuItem, this.toolStripSeparator1, this.workOfflineToolStripMenuItem, this.toolStripMenuItem1, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 18);
            this.fileToolStripMenuItem.Text = "&File";

            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new Size(221, 22);
            this.preferencesToolStripMenuItem.Text = "P&references";
            this.preferencesToolStripMenuItem.Click += new EventHandler(this.HandlePreferencesToolStripMenuItemClick);

            this.openConnectionManagementToolStripItem.Name = "openConnectionManagementToolStripItem";
            this.openConnectionManagementToolStripItem.Size = new Size(221, 22);
            this.openConnectionManagementToolStripItem.Text = "&Open Connection Management";
            this.openConnectionManagementToolStripItem.Click += new EventHandler(this.OnOpenConnectionManagementToolStripItemClick);

            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(218, 6);

            this.openProductToolStripMenuItem.Name = "openProductToolStripMenuItem";
            this.openProductToolStripMenuItem.Size = new Size(221, 22);
            this.openProductToolStripMenuItem.Text = "Open &Product";
            this.openProductToolStripMenuItem.Click += new EventHandler(this.OnOpenProductToolStripItemClick);

            this.closeProductToolStripMenuItem.Enabled = false;
            this.closeProductToolStripMenuItem.Name = "closeProductToolStripMenuItem";
            this.closeProductToolStripMenuItem.Size = new Size(221, 22);
            this.closeProductToolStripMenuItem.Text = "&Close Product";
            this.closeProductToolStripMenuItem.Click += new EventHandler(this.OnCloseProductToolStripItemClick);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(218, 6);

            this.workOfflineToolStripMenuItem.Name = "workOfflineToolStripMenuItem";
            this.workOfflineToolStripMenuItem.Size = new Size(221, 22);
            this.workOfflineToolStripMenuItem.Text = "Wor&k Offline";
            this.workOfflineToolStripMenuItem.Click += new EventHandler(this.HandleWorkOfflineToolStripMenuItemClicked);

            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(218, 6);

            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(221, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.OnExitToolStripMenuItemClick);

            this.viewToolStripMenuItem.Checked = true;
            this.viewToolStripMenuItem.CheckState = CheckState.Indeterminate;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.actionReportLogToolStripMenuItem });
            this.viewToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(45, 18);
            this.viewToolStripMenuItem.Text = "&View";

            this.actionReportLogToolStripMenuItem.CheckOnClick = true;
            this.actionReportLogToolStripMenuItem.Name = "actionReportLogToolStripMenuItem";
            this.actionReportLogToolStripMenuItem.Size = new Size(161, 22);
            this.actionReportLogToolStripMenuItem.Text = "&Action Report Log";
            this.actionReportLogToolStripMenuItem.Click += new EventHandler(this.HandleActionReportLogToolStripMenuClick);

            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.firmwareDownloadToolStripMenuItem });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new Size(44, 18);
            this.toolsToolStripMenuItem.Text = "&Tools";

            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Size = new Size(172, 22);
            this.firmwareDownloadToolStripMenuItem.Text = "&Firmware Download";
            this.firmwareDownloadToolStripMenuItem.Click += new EventHandler(this.HandleFirmwareDownloadToolStripItemClick);

            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.supportedProductsToolStripMenuItem, this.systemInformationToolStripMenuItem, this.toolStripSeparator6, this.aboutApplicationToolStripMenuItem, this.checkApplicationUpdatesToolStripMenuItem });
            this.helpToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(40, 18);
            this.helpToolStripMenuItem.Text = "&Help";

            this.supportedProductsToolStripMenuItem.Name = "supportedProductsToolStripMenuItem";
            this.supportedProductsToolStripMenuItem.Size = new Size(209, 22);
            this.supportedProductsToolStripMenuItem.Text = "&Supported Products...";
            this.supportedProductsToolStripMenuItem.Click += new EventHandler(this.OnSupportedProductsToolStripMenuItemClick);

            this.systemInformationToolStripMenuItem.Enabled = false;
            this.systemInformationToolStripMenuItem.Name = "systemInformationToolStripMenuItem";
            this.systemInformationToolStripMenuItem.Size = new Size(209, 22);
            this.systemInformationToolStripMenuItem.Text = "System &Information...";

            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(206, 6);

            this.aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
            this.aboutApplicationToolStripMenuItem.Size = new Size(209, 22);
            this.aboutApplicationToolStripMenuItem.Text = "&About Nokia Care Suite...";
            this.aboutApplicationToolStripMenuItem.Click += new EventHandler(this.HandleAboutDialogToolStripMenuItemClick);

            this.checkApplicationUpdatesToolStripMenuItem.Enabled = false;
            this.checkApplicationUpdatesToolStripMenuItem.Name = "checkApplicationUpdatesToolStripMenuItem";
            this.checkApplicationUpdatesToolStripMenuItem.Size = new Size(209, 22);
            this.checkApplicationUpdatesToolStripMenuItem.Text = "&Check application updates...";

            this.LeftPanel.BackColor = Color.FromArgb(59, 60, 60);
            this.LeftPanel.Controls.Add(this.featuresPanel);
            this.LeftPanel.Controls.Add(this.connectionSelectionPanel);
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Location = new Point(0, 24);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new Size(200, 706);
            this.LeftPanel.TabIndex = 19;

            this.featuresPanel.AutoSize = true;
            this.featuresPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.featuresPanel.BackColor = Color.FromArgb(83, 84, 84);
            this.featuresPanel.Controls.Add(this.featuresControl);
            this.featuresPanel.Dock = DockStyle.Bottom;
            this.featuresPanel.Location = new Point(0, 676);
            this.featuresPanel.Name = "featuresPanel";
            this.featuresPanel.Padding = new Padding(0, 20, 0, 0);
            this.featuresPanel.Size = new Size(200, 30);
            this.featuresPanel.TabIndex = 1;

            this.featuresControl.AutoSize = true;
            this.featuresControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.featuresControl.BackColor = Color.Transparent;
            this.featuresControl.Dock = DockStyle.Fill;
            this.featuresControl.Location = new Point(0, 20);
            this.featuresControl.Name = "featuresControl";
            this.featuresControl.Padding = new Padding(5);
            this.featuresControl.Size = new Size(200, 10);
            this.featuresControl.TabIndex = 0;

            this.connectionSelectionPanel.BackColor = Color.FromArgb(89, 90, 90);
            this.connectionSelectionPanel.Controls.Add(this.productModeSelectionPanel);
            this.connectionSelectionPanel.Controls.Add(this.productInfoControl);
            this.connectionSelectionPanel.Controls.Add(this.connectionSelectionControl);
            this.connectionSelectionPanel.Dock = DockStyle.Top;
            this.connectionSelectionPanel.Location = new Point(0, 0);
            this.connectionSelectionPanel.Margin = new Padding(3, 3, 3, 10);
            this.connectionSelectionPanel.Name = "connectionSelectionPanel";
            this.connectionSelectionPanel.Padding = new Padding(0, 0, 0, 20);
            this.connectionSelectionPanel.Size = new Size(200, 307);
            this.connectionSelectionPanel.TabIndex = 0;

            this.productModeSelectionPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.productModeSelectionPanel.Dock = DockStyle.Bottom;
            this.productModeSelectionPanel.Location = new Point(0, 245);
            this.productModeSelectionPanel.Name = "productModeSelectionPanel";
            this.productModeSelectionPanel.Size = new Size(200, 42);
            this.productModeSelectionPanel.TabIndex = 0;

            this.productInfoControl.BackColor = Color.FromArgb(89, 90, 90);
            this.productInfoControl.Dock = DockStyle.Fill;
            this.productInfoControl.Location = new Point(0, 66);
            this.productInfoControl.Name = "productInfoControl";
            this.productInfoControl.Size = new Size(200, 221);
            this.productInfoControl.TabIndex = 1;

            this.connectionSelectionControl.BackColor = Color.FromArgb(89, 90, 90);
            this.connectionSelectionControl.Dock = DockStyle.Top;
            this.connectionSelectionControl.Location = new Point(0, 0);
            this.connectionSelectionControl.Margin = new Padding(0);
            this.connectionSelectionControl.Name = "connectionSelectionControl";
            this.connectionSelectionControl.Size = new Size(200, 66);
            this.connectionSelectionControl.TabIndex = 0;

            this.connectionPanelPaintProxy.Control = this.connectionSelectionPanel;
            this.connectionPanelPaintProxy.DoubleBuffered = false;
            this.connectionPanelPaintProxy.SuppressPaint = false;
            this.connectionPanelPaintProxy.SuppressPaintBackground = true;

            this.featuresPanelPaintProxy.Control = this.featuresPanel;
            this.featuresPanelPaintProxy.DoubleBuffered = false;
            this.featuresPanelPaintProxy.SuppressPaint = false;
            this.featuresPanelPaintProxy.SuppressPaintBackground = true;

            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.textToolStripStatusLabel, this.dataPackageSelectionToolStripStatusLabel, this.dataPackageSelectionToolStripDropDownButton, this.applicationNetworkModeToolStripDropDownButton });
            this.statusStrip.Location = new Point(200, 708);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new Size(808, 22);
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "statusStrip1";

            this.textToolStripStatusLabel.BackColor = Color.Transparent;
            this.textToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.textToolStripStatusLabel.Name = "textToolStripStatusLabel";
            this.textToolStripStatusLabel.Size = new Size(538, 17);
            this.textToolStripStatusLabel.Spring = true;

            this.dataPackageSelectionToolStripStatusLabel.IsLink = true;
            this.dataPackageSelectionToolStripStatusLabel.Name = "dataPackageSelectionToolStripStatusLabel";
            this.dataPackageSelectionToolStripStatusLabel.Size = new Size(143, 17);
            this.dataPackageSelectionToolStripStatusLabel.Text = "dataPackageSelectionInfo";
            this.dataPackageSelectionToolStripStatusLabel.Click += new EventHandler(this.DataPackageSelectionToolStripStatusLabelClick);

            this.dataPackageSelectionToolStripDropDownButton.AutoToolTip = false;
            this.dataPackageSelectionToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.dataPackageSelectionToolStripDropDownButton.DropDown = this.dataPackageSelectionContextMenuStrip;
            this.dataPackageSelectionToolStripDropDownButton.Image = Properties.Resources.DataPackageNotAvailable;
            this.dataPackageSelectionToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.dataPackageSelectionToolStripDropDownButton.Name = "dataPackageSelectionToolStripDropDownButton";
            this.dataPackageSelectionToolStripDropDownButton.Size = new Size(29, 20);

            this.dataPackageSelectionContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.openDataPackageLocationToolStripMenuItem, this.rescanDataPackagesToolStripMenuItem });
            this.dataPackageSelectionContextMenuStrip.Name = "dataPackageSelectionContextMenuStrip";
            this.dataPackageSelectionContextMenuStrip.OwnerItem = this.dataPackageSelectionToolStripDropDownButton;
            this.dataPackageSelectionContextMenuStrip.Size = new Size(209, 48);

            this.openDataPackageLocationToolStripMenuItem.Enabled = false;
            this.openDataPackageLocationToolStripMenuItem.Image = Properties.Resources.FolderIcon;
            this.openDataPackageLocationToolStripMenuItem.Name = "openDataPackageLocationToolStripMenuItem";
            this.openDataPackageLocationToolStripMenuItem.Size = new Size(208, 22);
            this.openDataPackageLocationToolStripMenuItem.Text = "&Open data package location";
            this.openDataPackageLocationToolStripMenuItem.Click += new EventHandler(this.HandleOpenDataPackageLocationToolStripMenuItemClick);

            this.rescanDataPackagesToolStripMenuItem.Image = Properties.Resources.RefreshButton;
            this.rescanDataPackagesToolStripMenuItem.Name = "rescanDataPackagesToolStripMenuItem";
            this.rescanDataPackagesToolStripMenuItem.Size = new Size(208, 22);
            this.rescanDataPackagesToolStripMenuItem.Text = "&Rescan data packages";
            this.rescanDataPackagesToolStripMenuItem.Click += new EventHandler(this.HandleRescanDataPackagesToolStripMenuItemClick);

            this.applicationNetworkModeToolStripDropDownButton.AutoToolTip = false;
            this.applicationNetworkModeToolStripDropDownButton.DropDown = this.applicationNetworkModeContextMenuStrip;
            this.applicationNetworkModeToolStripDropDownButton.Image = Properties.Resources.ToolStripDropDownButton_Image_Online;
            this.applicationNetworkModeToolStripDropDownButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.applicationNetworkModeToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.applicationNetworkModeToolStripDropDownButton.Margin = new Padding(0, 0, 12, 0);
            this.applicationNetworkModeToolStripDropDownButton.Name = "applicationNetworkModeToolStripDropDownButton";
            this.applicationNetworkModeToolStripDropDownButton.Size = new Size(71, 22);
            this.applicationNetworkModeToolStripDropDownButton.Text = "&Online";
            this.applicationNetworkModeToolStripDropDownButton.TextAlign = ContentAlignment.MiddleLeft;

            this.applicationNetworkModeContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.workOfflineContextMenuItem });
            this.applicationNetworkModeContextMenuStrip.Name = "applicationNetworkModeContextMenuStrip";
            this.applicationNetworkModeContextMenuStrip.OwnerItem = this.applicationNetworkModeToolStripDropDownButton;
            this.applicationNetworkModeContextMenuStrip.Size = new Size(135, 26);

            this.workOfflineContextMenuItem.Name = "workOfflineContextMenuItem";
            this.workOfflineContextMenuItem.Size = new Size(134, 22);
            this.workOfflineContextMenuItem.Text = "Wor&k Offline";
            this.workOfflineContextMenuItem.Click += new EventHandler(this.HandleWorkOfflineContextMenuItemClicked);

            this.ClientSize = new Size(1008, 730);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.mainMenuStrip);
            this.MinimumSize = new Size(800, 600);
            this.Name = "ProductSupportToolForStoreMainFormView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product Support Tool For Store - Nokia Care Suite";
            this.SizeChanged += new EventHandler(this.HandleProductSupportToolForStoreMainFormViewSizeChanged);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.mainSplitContainer).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.midleAreaCollapsibleSplitContainer.Panel1.ResumeLayout(false);
            this.midleAreaCollapsibleSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.midleAreaCollapsibleSplitContainer).EndInit();
            this.midleAreaCollapsibleSplitContainer.ResumeLayout(false);
            this.dpDownloadTabControl.ResumeLayout(false);
            this.datapackageDownloadTabPage.ResumeLayout(false);
            this.rightAreaSplitContainer.Panel1.ResumeLayout(false);
            this.rightAreaSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.rightAreaSplitContainer).EndInit();
            this.rightAreaSplitContainer.ResumeLayout(false);
            this.phoneInfoTabControl.ResumeLayout(false);
            this.actionReportLogTabControl.ResumeLayout(false);
            this.actionReportLogTab.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.LeftPanel.ResumeLayout(false);
            this.LeftPanel.PerformLayout();
            this.featuresPanel.ResumeLayout(false);
            this.featuresPanel.PerformLayout();
            this.connectionSelectionPanel.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.dataPackageSelectionContextMenuStrip.ResumeLayout(false);
            this.applicationNetworkModeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
