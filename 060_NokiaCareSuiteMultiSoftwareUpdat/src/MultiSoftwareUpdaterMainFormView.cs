/*
 * Builds and runs the main window of a multi-tool software updater. The window has a menu bar, a
 * left column with an icon and the feature selection view, a split area with the active feature
 * view above an action report log, and a status strip with a network mode drop-down. It is a
 * passive view. Menu clicks go to MultiSoftwareUpdaterMainFormPresenter, and the status strip's
 * work-offline item goes to StatusStripPresenter. The presenters call back through the interface
 * methods, and each of these re-runs itself on the UI thread when called from another thread. The
 * constructor only stores services and builds controls, so Initialize must be called before any
 * user interaction. The inherited AllowClose flag is set by reservation events and read when the
 * form is closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiSoftwareUpdater.Properties;
using Nokia.CareSuite.MultiTools.ActionReportLog;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.FeatureSelection;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.CareSuite.PlugIns.PreferencesEditor;
using Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences;
using Nokia.CareSuite.PlugIns.SupportedProducts;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using AboutDialog = Nokia.CareSuite.WinForms.Forms.AboutDialog;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Implementation of the Multi Software Updater main form view interface.
    /// </summary>
    public class MultiSoftwareUpdaterMainFormView : CareSuiteForm, IMultiSoftwareUpdaterMainFormView, IStatusStripView
    {
        /// <summary>
        /// Created once with the form and reused on every ShowPreferences call; its tabs are only
        /// added in Initialize, so showing it earlier would show an editor with no tabs.
        /// </summary>
        private readonly PreferencesEditorView preferencesEditor = new PreferencesEditorView();
        private readonly IActionReporting reporting;
        private readonly IApplicationFeaturesConfiguration applicationFeaturesConfiguration;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDownloadManager downloadManager;
        private readonly IPreferences preferences;
        private readonly IReservationNotification reservationNotification;
        private readonly IFeatureManager featureManager;
        private readonly IFeatures features;

        /// <summary>
        /// Assigned in Initialize; until then a click on the status strip's work-offline item would
        /// reach a null presenter.
        /// </summary>
        private StatusStripPresenter statusStripPresenter;

        private IContainer components;
        private CollapsibleSplitContainer mainSplitContainer;
        private TopPanelBackgroundPaintProxy topPanelBackgroundPaintProxy;
        private BottomPanelBackgroundPaintProxy bottomPanelBackgroundPaintProxy;
        private MenuStrip CareSuiteMainMenuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem openConnectionManagementToolStripItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem supportedProductsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem aboutApplicationToolStripMenuItem;
        private ToolStripMenuItem workOfflineToolStripMenuItem;
        private ActionReportLogView actionReportLogUiView;
        private Panel IconPanel;
        private Panel LeftPanel;
        private Panel FeaturesPanel;
        private Panel panel4;
        private Panel panel3;
        private PictureBox pictureBox2;
        private ReflectionPictureBox IconPictureBox;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel textToolStripStatusLabel;
        private ToolStripDropDownButton applicationNetworkModeToolStripDropDownButton;
        private ContextMenuStrip applicationNetworkModeContextMenuStrip;
        private ToolStripMenuItem workOfflineContextMenuItem;
        private FeatureSelectionView featureSelectionView;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSoftwareUpdaterMainFormView"/> class.
        /// </summary>
        /// <param name="reporting">The logger instance.</param>
        /// <param name="applicationFeaturesConfiguration">The application features configuration.</param>
        /// <param name="applicationNetworkMode">The application network mode.</param>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="featureManager">The feature manager.</param>
        /// <param name="preferences">The preferences object.</param>
        /// <param name="reservationNotification">The connections reservation notification.</param>
        /// <param name="features">TheFeatures.</param>
        public MultiSoftwareUpdaterMainFormView(
            IActionReporting reporting,
            IApplicationFeaturesConfiguration applicationFeaturesConfiguration,
            IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, IPreferences preferences,
            IReservationNotification reservationNotification, IFeatureManager featureManager, IFeatures features)
        {
            this.reporting = reporting;
            this.applicationFeaturesConfiguration = applicationFeaturesConfiguration;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.preferences = preferences;
            this.reservationNotification = reservationNotification;
            this.featureManager = featureManager;
            this.features = features;

            // Renderers are assigned after InitializeComponent because they are attached to the
            // menu strip, context menu and status strip that InitializeComponent creates.
            InitializeComponent();
            InitializeRenderers();
        }

        /// <summary>
        /// Matches any parameterless bool method, so both checked-state queries use it to marshal
        /// onto the UI thread.
        /// </summary>
        private delegate bool IsWorkOfflineToolStripMenuItemCheckedCallback();

        /// <summary>
        /// Same signature as
        /// IStatusStripView.SetApplicationNetworkModeToolStripDropDownButtonContent, so that method
        /// can pass itself to Invoke with its two arguments.
        /// </summary>
        private delegate void SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image);

        /// <summary>
        /// Gets the multi software updater main form presenter.
        /// </summary>
        /// <value>The multi software updater main form presenter.</value>
        protected MultiSoftwareUpdaterMainFormPresenter Presenter { get; private set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // The status strip gets its own model over the same applicationNetworkMode instance
            // that the main model below receives, so both presenters work from one network mode
            // object.
            statusStripPresenter = new StatusStripPresenter(this, new StatusStripModel(applicationNetworkMode));
            IMultiSoftwareUpdaterMainFormModel mainForm = new MultiSoftwareUpdaterMainFormModel(
                applicationNetworkMode, 
                downloadManager, 
                reservationNotification,
                featureManager, 
                features);
            // Presenter is only assigned here; every menu handler and the reservation handler
            // dereference it, so they rely on Initialize having run first.
            Presenter = new MultiSoftwareUpdaterMainFormPresenter(this, mainForm);

            // The child views receive their services here rather than in the constructor, so they
            // stay uninitialized until this method runs.
            actionReportLogUiView.Initialize(reporting);
            featureSelectionView.Initialize(featureManager, reservationNotification);

            var dataPackagePreferencesView = new DataPackagePreferencesView(preferences, Resources.DataPackagePreferences);
            var networkPreferencesView = new NetworkPreferencesView(preferences, Resources.NetworkPreferences);
            var proxyPreferencesView = new ProxyPreferencesView(preferences, Resources.ProxyPreferences);
            var logPreferencesView = new LogPreferencesView(preferences, Resources.LogPreferences);
            
            IPreferencesEditorModel preferencesEditorModel = new PreferencesEditorModel();
            // Tabs are added in the order network, data package, log, proxy, which differs from
            // the order in which the views were created above.
            preferencesEditorModel.AddPreferencesTab(networkPreferencesView);
            preferencesEditorModel.AddPreferencesTab(dataPackagePreferencesView);
            preferencesEditorModel.AddPreferencesTab(logPreferencesView);
            preferencesEditorModel.AddPreferencesTab(proxyPreferencesView);
            // The form's icon is copied onto the editor before the editor is initialized, so its
            // dialog shows the application icon.
            preferencesEditor.Icon = Icon;
            preferencesEditor.Initialize(preferencesEditorModel);

            // Subscribed last, after Presenter exists, because the handler calls Presenter as soon
            // as a reservation is reported.
            reservationNotification.ReservationStateChanged += ReservationNotificationReservationStateChanged;
        }

        /// <summary>
        /// Sets the tool main menu items from the features.
        /// </summary>
        /// <param name="menuItemInfo">The menu item information.</param>
        public void SetToolMainMenuItems(IEnumerable<FeatureInfo> menuItemInfo)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the caller waits until the UI thread has rebuilt the
                // menu; the return stops the off-thread call from touching controls itself.
                Invoke(new MethodInvoker(() => SetToolMainMenuItems(menuItemInfo)));
                return;
            }

            // Clearing first makes each call replace the Tools entries instead of appending to
            // them; an empty sequence leaves the Tools menu with no items.
            toolsToolStripMenuItem.DropDownItems.Clear();
            foreach (var featureInfo in menuItemInfo)
            {
                var item = new ToolStripMenuItem(featureInfo.DisplayName);
                item.Enabled = featureInfo.IsSupported;
                // Tag keeps the feature's own support flag so that SetFeatureSwitchingEnabledState
                // can re-enable only supported features after disabling all of them.
                item.Tag = featureInfo.IsSupported;
                item.Image = featureInfo.Icon.ToBitmap();
                // The item's Name carries the feature name that HandleFeatureItemButtonClick
                // passes to the presenter when the item is clicked.
                item.Name = featureInfo.Name;
                item.Click += HandleFeatureItemButtonClick;
                toolsToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Opens a modal supported-products dialog fed with the application configuration and
        /// product support reader, and disposes it once it closes.
        /// </summary>
        void IMultiSoftwareUpdaterMainFormView.ShowSupportedProducts()
        {
            using (var dialog = new SupportedProductsView())
            {
                dialog.Icon = Icon;
                dialog.Initialize(applicationFeaturesConfiguration.GetApplicationConfiguration(), applicationFeaturesConfiguration.GetProductSupportConfigurationReader());
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the preferences.
        /// </summary>
        public void ShowPreferences()
        {
            // Shows the single editor built in Initialize, modal with this form as owner.
            preferencesEditor.ShowDialog(this);
        }

        /// <summary>
        /// Sets the work offline tool strip menu item to checked or unchecked.
        /// </summary>
        /// <param name="check"> If true checks the menu item otherwise unchecks it.</param>
        public void SetWorkOfflineToolStripMenuItemChecked(bool check)
        {
            if (InvokeRequired)
            {
                // Action<bool> carries the check value across to the UI thread.
                Invoke(new Action<bool>(SetWorkOfflineToolStripMenuItemChecked), check);
                return;
            }

            workOfflineToolStripMenuItem.Checked = check;
        }

        /// <summary>
        /// Shows the warning dialog and waits for the user's reply.
        /// Returns the dialog result.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowModeChangeWarningDialog()
        {
            if (InvokeRequired)
            {
                // Invoke returns object, so the dialog result is cast back; the calling thread
                // blocks until the user answers the dialog.
                return (DialogResult)Invoke(new Func<DialogResult>(ShowModeChangeWarningDialog));
            }

            using (var warningDialog = new WarningDialog(
                    Resources.ModeChangeWarningMessage,
                    Resources.ModeChangeWarningTitle,
                    MessageBoxButtons.OKCancel,
                    Resources.ApplicationIcon))
            {
                // The result is OK or Cancel, matching the OKCancel buttons, and is returned to
                // the caller after the dialog is disposed.
                return warningDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the state of the feature switching enabled state.
        /// </summary>
        /// <param name="state">The state of the menu.</param>
        void IMultiSoftwareUpdaterMainFormView.SetFeatureSwitchingEnabledState(bool state)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).SetFeatureSwitchingEnabledState(state)));
                return;
            }

            // The cast in this foreach holds because SetToolMainMenuItems is the only code shown
            // that adds Tools items, and it adds only ToolStripMenuItem instances.
            foreach (ToolStripMenuItem feature in toolsToolStripMenuItem.DropDownItems)
            {
                // An item is enabled only when switching is allowed and its feature is supported.
                // For example, state true with Tag false stays disabled, state true with Tag true
                // becomes enabled, and state false disables every item.
                feature.Enabled = state && Equals(feature.Tag, true);
            }
        }

        /// <summary>
        /// Sets the state of the menu enabled state.
        /// </summary>
        /// <param name="state">The state of the menu.</param>
        void IMultiSoftwareUpdaterMainFormView.SetMenuEnabledState(bool state)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).SetMenuEnabledState(state)));
                return;
            }
            
            // Only Preferences and Work offline are toggled in the File menu; Open Connection
            // Management and Exit keep their current state.
            preferencesToolStripMenuItem.Enabled = state;
            workOfflineToolStripMenuItem.Enabled = state;

            foreach (ToolStripItem item in helpToolStripMenuItem.DropDownItems)
            {
                var tsItem = item as ToolStripMenuItem;
                // The Help menu also holds a separator, which is not a ToolStripMenuItem, so the
                // type check skips it.
                if (tsItem != null)
                {
                    item.Enabled = state;
                }
            }
        }

        /// <summary>
        /// Sets the state of the online mode change enabled.
        /// </summary>
        /// <param name="state">if set to <c>true</c> state is enabled.</param>
        void IMultiSoftwareUpdaterMainFormView.SetOnlineModeChangeEnabledState(bool state)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).SetOnlineModeChangeEnabledState(state)));
                return;
            }

            // Only the status strip's context item is toggled here; the File menu's Work offline
            // item is controlled by SetMenuEnabledState.
            workOfflineContextMenuItem.Enabled = state;
        }

        /// <summary>
        /// Reservations the state of the notification reservation state.
        /// </summary>
        void IMultiSoftwareUpdaterMainFormView.ReservationStateChange()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).ReservationStateChange()));
                return;
            }

            // With AllowClose false, the FormClosing handler passes the close request to the
            // presenter.
            AllowClose = false;
        }

        /// <summary>
        /// Override the default implementation, displaying a Nokia WarningDialog instead.
        /// </summary>
        void IMultiSoftwareUpdaterMainFormView.ShowWarningDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).ShowWarningDialog()));
                return;
            }

            // The message has a single OK button; the result is ignored, so this only informs the
            // user.
            using (var warningDialog = new WarningDialog(
                Resources.WarningDialog_Message,
                Resources.WarningDialog_Title,
                MessageBoxButtons.OK,
                Resources.ApplicationIcon))
            {
                warningDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Changes the active feature to the one specified in the parameter.
        /// </summary>
        /// <param name="newView">The new view.</param>
        void IMultiSoftwareUpdaterMainFormView.ChangeFeature(Control newView)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).ChangeFeature(newView)));
                return;
            }

            // The previous feature view is removed from the panel; Controls.Clear does not dispose
            // it, so whoever created it still owns it.
            mainSplitContainer.Panel1.Controls.Clear();
            // Filling Panel1 makes the view follow the splitter; Panel1 scrolls and keeps a
            // minimum height of 350.
            newView.Dock = DockStyle.Fill;
            mainSplitContainer.Panel1.Controls.Add(newView);
        }

        void IMultiSoftwareUpdaterMainFormView.ShowAboutDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ((IMultiSoftwareUpdaterMainFormView)this).ShowAboutDialog()));
                return;
            }

            using (var aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Detects whether the control is in offline/online mode
        /// </summary>
        /// <returns>True for offline, False for online</returns>
        public bool IsWorkOfflineToolStripMenuItemChecked()
        {
            if (InvokeRequired)
            {
                // True means the File menu's Work offline item is checked, which this view reports
                // as offline mode.
                return (bool)Invoke(new IsWorkOfflineToolStripMenuItemCheckedCallback(IsWorkOfflineToolStripMenuItemChecked));
            }
            return workOfflineToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Sets the work offline context menu item checked.
        /// </summary>
        /// <param name="check">if set to <c>true</c> [check].</param>
        void IStatusStripView.SetWorkOfflineContextMenuItemChecked(bool check)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(((IStatusStripView)this).SetWorkOfflineContextMenuItemChecked), check);
                return;
            }

            workOfflineContextMenuItem.Checked = check;
        }

        /// <summary>
        /// Determines whether [is work offline context menu item checked].
        /// </summary>
        /// <returns></returns>
        bool IStatusStripView.IsWorkOfflineContextMenuItemChecked()
        {
            if (InvokeRequired)
            {
                // The checked-state delegate is reused because this method has the same
                // parameterless bool signature.
                return (bool)Invoke(new IsWorkOfflineToolStripMenuItemCheckedCallback(((IStatusStripView)this).IsWorkOfflineContextMenuItemChecked));
            }

            return workOfflineContextMenuItem.Checked;
        }

        /// <summary>
        /// Sets the application network mode tool strip drop down button content.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="image">The image.</param>
        void IStatusStripView.SetApplicationNetworkModeToolStripDropDownButtonContent(string text, Image image)
        {
            if (InvokeRequired)
            {
                // Text and image are forwarded together so the drop-down button label and icon are
                // updated in one UI-thread call.
                Invoke(new SetApplicationNetworkModeToolStripDropDownButtonContent(((IStatusStripView)this).SetApplicationNetworkModeToolStripDropDownButtonContent), text, image);
                return;
            }

            applicationNetworkModeToolStripDropDownButton.Text = text;
            applicationNetworkModeToolStripDropDownButton.Image = image;
        }

        /// <summary>
        /// Replaces the default look of the menu bar, the network mode drop-down menu and the
        /// status strip.
        /// </summary>
        private void InitializeRenderers()
        {
            CareSuiteMainMenuStrip.Renderer = new CareSuiteMenuStripRenderer();
            applicationNetworkModeContextMenuStrip.Renderer = new CareSuiteMenuStripRenderer();
            statusStrip.Renderer = new CareSuiteStatusStripRenderer();
        }

        private void OnOpenConnectionManagementToolStripItemClick(object sender, EventArgs e)
        {
            Presenter.HandleOpenConnectionManagementClicked();
        }

        private void HandleFeatureItemButtonClick(object sender, EventArgs e)
        {
            // Only menu items raise this handler; the as-check ignores any other sender rather
            // than throwing.
            var button = sender as ToolStripMenuItem;
            if (button != null)
            {
                Presenter.HandleFeatureItemButtonClick(button.Name);
            }
        }

        private void OnExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            Presenter.HandleApplicationExitClicked();
        }

        /// <summary>
        /// Handles clicking of Show Supported Products menu item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnShowSupportedProductsClick(object sender, EventArgs e)
        {
            Presenter.HandleShowSupportedProducts();
        }

        /// <summary>
        /// Handles clicking of Work Offline menu item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleWorkOfflineToolStripMenuItemClicked(object sender, EventArgs e)
        {
            Presenter.HandleWorkOfflineToolStripMenuItemClicked();
        }

        private void HandleWorkOfflineContextMenuItemClicked(object sender, EventArgs e)
        {
            // This item is routed to the status strip presenter, unlike the File menu's Work
            // offline item, which goes to the main presenter.
            statusStripPresenter.OnWorkOfflineContextMenuItemClicked();
        }

        private void HandlePreferencesClick(object sender, EventArgs e)
        {
            Presenter.HandlePreferencesClick();
        }

        private void HandleAboutDialogToolStripMenuItemClick(object sender, EventArgs e)
        {
            Presenter.HandleAboutDialogToolStripMenuItemClick();
        }

        /// <summary>
        /// Reservations the state of the notification reservation state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ReservationStateChangedEventArgs" /> instance containing the event data.</param>
        private void ReservationNotificationReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            // A new reservation is passed to the presenter; when the reservation is released,
            // closing is allowed again directly.
            if (e.IsReserved)
            {
                Presenter.HandleReservationStateChange();
                return;
            }

            AllowClose = true;
        }

        /// <summary>
        /// Handles the closing of the main form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void MultiSoftwareUpdaterMainFormViewFormClosing(object sender, FormClosingEventArgs e)
        {
            // When AllowClose is true, the close continues without the presenter; otherwise the
            // presenter handles it, and the event arguments are not passed on.
            if (!AllowClose)
            {
                Presenter.HandleClosingApplication();
            }
        }

        /// <summary>
        /// Builds every control and wires the click handlers. Docked controls are laid out in
        /// reverse order of Controls.Add. The menu strip, added last, takes the top 24 pixels of
        /// the 900 by 651 client area. LeftPanel then takes 178 pixels on the left. The status
        /// strip, whose default dock is bottom, sits at 178,629 with a width of 722. The split
        /// container fills the rest, with feature views above the splitter at 482 and the
        /// collapsible log below it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(MultiSoftwareUpdaterMainFormView));
            mainSplitContainer = new CollapsibleSplitContainer();
            actionReportLogUiView = new ActionReportLogView();
            topPanelBackgroundPaintProxy = new TopPanelBackgroundPaintProxy(components);
            IconPanel = new Panel();
            IconPictureBox = new ReflectionPictureBox();
            bottomPanelBackgroundPaintProxy = new BottomPanelBackgroundPaintProxy(components);
            FeaturesPanel = new Panel();
            featureSelectionView = new FeatureSelectionView();
            CareSuiteMainMenuStrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            preferencesToolStripMenuItem = new ToolStripMenuItem();
            openConnectionManagementToolStripItem = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            workOfflineToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            supportedProductsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            aboutApplicationToolStripMenuItem = new ToolStripMenuItem();
            LeftPanel = new Panel();
            panel4 = new Panel();
            panel3 = new Panel();
            pictureBox2 = new PictureBox();
            statusStrip = new StatusStrip();
            textToolStripStatusLabel = new ToolStripStatusLabel();
            applicationNetworkModeToolStripDropDownButton = new ToolStripDropDownButton();
            applicationNetworkModeContextMenuStrip = new ContextMenuStrip(components);
            workOfflineContextMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)mainSplitContainer).BeginInit();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            IconPanel.SuspendLayout();
            FeaturesPanel.SuspendLayout();
            CareSuiteMainMenuStrip.SuspendLayout();
            LeftPanel.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            statusStrip.SuspendLayout();
            applicationNetworkModeContextMenuStrip.SuspendLayout();
            SuspendLayout();
            FormClosing += MultiSoftwareUpdaterMainFormViewFormClosing;

            // mainSplitContainer
            mainSplitContainer.BackColor = Color.White;
            mainSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            mainSplitContainer.Cursor = Cursors.Arrow;
            mainSplitContainer.Dock = DockStyle.Fill;
            mainSplitContainer.Location = new Point(178, 24);
            mainSplitContainer.Margin = new Padding(0);
            mainSplitContainer.Name = "mainSplitContainer";
            mainSplitContainer.Orientation = Orientation.Horizontal;
            mainSplitContainer.Panel1.AutoScroll = true;
            mainSplitContainer.Panel1MinSize = 350;
            mainSplitContainer.Panel2.Controls.Add(actionReportLogUiView);
            mainSplitContainer.Panel2MinSize = 0;
            mainSplitContainer.PanelToCollapse = CollapsibleSplitContainer.CollapsiblePanel.Panel2;
            mainSplitContainer.Size = new Size(722, 605);
            mainSplitContainer.SplitterBackColor = Color.FromArgb(246, 246, 246);
            mainSplitContainer.SplitterBorderColor = Color.FromArgb(205, 205, 205);
            mainSplitContainer.SplitterCollapserImageClicked = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageClicked");
            mainSplitContainer.SplitterCollapserImageNormal = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageNormal");
            mainSplitContainer.SplitterCollapserImageOffset = new Point(0, 10);
            mainSplitContainer.SplitterCollapserImageRollover = (Bitmap)resources.GetObject("mainSplitContainer.SplitterCollapserImageRollover");
            mainSplitContainer.SplitterDistance = 482;
            mainSplitContainer.SplitterWidth = 7;
            mainSplitContainer.TabIndex = 5;

            // actionReportLogUiView
            actionReportLogUiView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            actionReportLogUiView.Dock = DockStyle.Fill;
            actionReportLogUiView.Location = new Point(0, 0);
            actionReportLogUiView.MinimumSize = new Size(0, 80);
            actionReportLogUiView.Name = "actionReportLogUiView";
            actionReportLogUiView.Size = new Size(722, 116);
            actionReportLogUiView.TabIndex = 0;

            // topPanelBackgroundPaintProxy
            topPanelBackgroundPaintProxy.Control = IconPanel;
            topPanelBackgroundPaintProxy.DoubleBuffered = false;
            topPanelBackgroundPaintProxy.SuppressPaint = false;
            topPanelBackgroundPaintProxy.SuppressPaintBackground = true;

            // IconPanel
            IconPanel.BackColor = Color.FromArgb(90, 89, 89);
            IconPanel.Controls.Add(IconPictureBox);
            IconPanel.Dock = DockStyle.Top;
            IconPanel.Location = new Point(0, 0);
            IconPanel.MinimumSize = new Size(178, 230);
            IconPanel.Name = "IconPanel";
            IconPanel.Size = new Size(178, 230);
            IconPanel.TabIndex = 19;

            // IconPictureBox
            IconPictureBox.BackColor = Color.Transparent;
            IconPictureBox.Image = Resources.msu_256;
            IconPictureBox.Location = new Point(40, 42);
            IconPictureBox.Margin = new Padding(0);
            IconPictureBox.Name = "IconPictureBox";
            IconPictureBox.Size = new Size(98, 147);
            IconPictureBox.TabIndex = 0;

            // bottomPanelBackgroundPaintProxy
            bottomPanelBackgroundPaintProxy.Control = FeaturesPanel;
            bottomPanelBackgroundPaintProxy.DoubleBuffered = false;
            bottomPanelBackgroundPaintProxy.SuppressPaint = false;
            bottomPanelBackgroundPaintProxy.SuppressPaintBackground = true;

            // FeaturesPanel
            FeaturesPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FeaturesPanel.BackColor = Color.FromArgb(83, 84, 84);
            FeaturesPanel.Controls.Add(featureSelectionView);
            FeaturesPanel.Dock = DockStyle.Bottom;
            FeaturesPanel.Location = new Point(0, 537);
            FeaturesPanel.Name = "FeaturesPanel";
            FeaturesPanel.Padding = new Padding(5, 20, 5, 30);
            FeaturesPanel.Size = new Size(178, 90);
            FeaturesPanel.TabIndex = 21;

            // featureSelectionView
            featureSelectionView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            featureSelectionView.BackColor = Color.Transparent;
            featureSelectionView.Location = new Point(12, 17);
            featureSelectionView.Name = "featureSelectionView";
            featureSelectionView.Size = new Size(148, 61);
            featureSelectionView.TabIndex = 0;

            // CareSuiteMainMenuStrip
            CareSuiteMainMenuStrip.BackColor = Color.FromArgb(89, 90, 90);
            CareSuiteMainMenuStrip.Font = new Font("Arial", 8.25f);
            CareSuiteMainMenuStrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, toolsToolStripMenuItem, helpToolStripMenuItem });
            CareSuiteMainMenuStrip.Location = new Point(0, 0);
            CareSuiteMainMenuStrip.Name = "CareSuiteMainMenuStrip";
            CareSuiteMainMenuStrip.Padding = new Padding(7, 3, 0, 3);
            CareSuiteMainMenuStrip.Size = new Size(900, 24);
            CareSuiteMainMenuStrip.TabIndex = 18;
            CareSuiteMainMenuStrip.Text = "menuStrip1";

            // fileToolStripMenuItem
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { preferencesToolStripMenuItem, openConnectionManagementToolStripItem, toolStripSeparator7, workOfflineToolStripMenuItem, exitToolStripMenuItem });
            fileToolStripMenuItem.ForeColor = SystemColors.ControlText;
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 18);
            fileToolStripMenuItem.Text = "&File";

            // preferencesToolStripMenuItem
            preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            preferencesToolStripMenuItem.Size = new Size(221, 22);
            preferencesToolStripMenuItem.Text = "Prefere&nces";
            preferencesToolStripMenuItem.Click += HandlePreferencesClick;

            // openConnectionManagementToolStripItem
            openConnectionManagementToolStripItem.Name = "openConnectionManagementToolStripItem";
            openConnectionManagementToolStripItem.Size = new Size(221, 22);
            openConnectionManagementToolStripItem.Text = "&Open Connection Management";
            openConnectionManagementToolStripItem.Click += OnOpenConnectionManagementToolStripItemClick;

            // toolStripSeparator7
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(218, 6);

            // workOfflineToolStripMenuItem
            workOfflineToolStripMenuItem.Name = "workOfflineToolStripMenuItem";
            workOfflineToolStripMenuItem.Size = new Size(221, 22);
            workOfflineToolStripMenuItem.Text = "Work offline";
            workOfflineToolStripMenuItem.Click += HandleWorkOfflineToolStripMenuItemClicked;

            // exitToolStripMenuItem
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(221, 22);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += OnExitToolStripMenuItemClick;

            // toolsToolStripMenuItem
            toolsToolStripMenuItem.ForeColor = SystemColors.ControlText;
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(44, 18);
            toolsToolStripMenuItem.Text = "&Tools";

            // helpToolStripMenuItem
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { supportedProductsToolStripMenuItem, toolStripSeparator6, aboutApplicationToolStripMenuItem });
            helpToolStripMenuItem.ForeColor = SystemColors.ControlText;
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(40, 18);
            helpToolStripMenuItem.Text = "&Help";

            // supportedProductsToolStripMenuItem
            supportedProductsToolStripMenuItem.Name = "supportedProductsToolStripMenuItem";
            supportedProductsToolStripMenuItem.Size = new Size(194, 22);
            supportedProductsToolStripMenuItem.Text = "&Supported Products...";
            supportedProductsToolStripMenuItem.Click += OnShowSupportedProductsClick;

            // toolStripSeparator6
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(191, 6);

            // aboutApplicationToolStripMenuItem
            aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
            aboutApplicationToolStripMenuItem.Size = new Size(194, 22);
            aboutApplicationToolStripMenuItem.Text = "&About Nokia Care Suite...";
            aboutApplicationToolStripMenuItem.Click += HandleAboutDialogToolStripMenuItemClick;

            // LeftPanel
            LeftPanel.AccessibleName = "";
            LeftPanel.BackColor = Color.FromArgb(59, 60, 60);
            LeftPanel.Controls.Add(FeaturesPanel);
            LeftPanel.Controls.Add(IconPanel);
            LeftPanel.Dock = DockStyle.Left;
            LeftPanel.Location = new Point(0, 24);
            LeftPanel.Name = "LeftPanel";
            LeftPanel.Size = new Size(178, 627);
            LeftPanel.TabIndex = 20;

            // panel4
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(200, 100);
            panel4.TabIndex = 0;

            // panel3
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(200, 100);
            panel3.TabIndex = 0;

            // pictureBox2
            pictureBox2.ErrorImage = null;
            pictureBox2.Image = Resources.msu_256;
            pictureBox2.InitialImage = null;
            pictureBox2.Location = new Point(19, 36);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(185, 166);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;

            // statusStrip
            statusStrip.Items.AddRange(new ToolStripItem[] { textToolStripStatusLabel, applicationNetworkModeToolStripDropDownButton });
            statusStrip.Location = new Point(178, 629);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(722, 22);
            statusStrip.TabIndex = 21;
            statusStrip.Text = "statusStrip1";

            // textToolStripStatusLabel
            textToolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            textToolStripStatusLabel.Name = "textToolStripStatusLabel";
            textToolStripStatusLabel.Size = new Size(624, 17);
            textToolStripStatusLabel.Spring = true;

            // applicationNetworkModeToolStripDropDownButton
            applicationNetworkModeToolStripDropDownButton.DropDown = applicationNetworkModeContextMenuStrip;
            applicationNetworkModeToolStripDropDownButton.Image = (Image)resources.GetObject("applicationNetworkModeToolStripDropDownButton.Image");
            applicationNetworkModeToolStripDropDownButton.ImageAlign = ContentAlignment.MiddleLeft;
            applicationNetworkModeToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            applicationNetworkModeToolStripDropDownButton.Margin = new Padding(0, 0, 12, 0);
            applicationNetworkModeToolStripDropDownButton.Name = "applicationNetworkModeToolStripDropDownButton";
            applicationNetworkModeToolStripDropDownButton.Size = new Size(71, 22);
            applicationNetworkModeToolStripDropDownButton.Text = "Online";
            applicationNetworkModeToolStripDropDownButton.TextAlign = ContentAlignment.MiddleLeft;

            // applicationNetworkModeContextMenuStrip
            applicationNetworkModeContextMenuStrip.Items.AddRange(new ToolStripItem[] { workOfflineContextMenuItem });
            applicationNetworkModeContextMenuStrip.Name = "applicationNetworkModeContextMenuStrip";
            applicationNetworkModeContextMenuStrip.OwnerItem = applicationNetworkModeToolStripDropDownButton;
            applicationNetworkModeContextMenuStrip.Size = new Size(146, 26);

            // workOfflineContextMenuItem
            workOfflineContextMenuItem.Name = "workOfflineContextMenuItem";
            workOfflineContextMenuItem.Size = new Size(145, 22);
            workOfflineContextMenuItem.Text = "Wor&k Offline";
            workOfflineContextMenuItem.Click += HandleWorkOfflineContextMenuItemClicked;

            // MultiSoftwareUpdaterMainFormView
            ClientSize = new Size(900, 651);
            Controls.Add(mainSplitContainer);
            Controls.Add(statusStrip);
            Controls.Add(LeftPanel);
            Controls.Add(CareSuiteMainMenuStrip);
            Icon = Resources.ApplicationIcon;
            MinimumSize = new Size(800, 600);
            Name = "MultiSoftwareUpdaterMainFormView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Multi Software Updater - Nokia Care Suite";
            mainSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)mainSplitContainer).EndInit();
            mainSplitContainer.ResumeLayout(false);
            IconPanel.ResumeLayout(false);
            FeaturesPanel.ResumeLayout(false);
            CareSuiteMainMenuStrip.ResumeLayout(false);
            CareSuiteMainMenuStrip.PerformLayout();
            LeftPanel.ResumeLayout(false);
            ((ISupportInitialize)pictureBox2).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            applicationNetworkModeContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
