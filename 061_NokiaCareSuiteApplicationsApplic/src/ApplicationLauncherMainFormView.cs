/*
 * Main launcher window that connects a shared launcher model to three presenters and shows their
 * results in Windows Forms controls. The constructor builds the two list views, one model and the
 * presenters that drive them. Initialize must then run once before the form is shown: it creates
 * the designer controls, restores the saved size, stacks both list views in the same table cell
 * and activates the main presenter. Every public setter and dialog method can be called from any
 * thread, because each one re-enters itself on the UI thread through Invoke. Closing deactivates
 * the presenter and saves the window size.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Windows.Forms;
    using AboutDialog = Nokia.CareSuite.WinForms.Forms.AboutDialog;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
    using Nokia.CareSuite.UI.Controls.ExceptionDialog;
    using Nokia.CareSuite.UI.Controls.WarningDialog;
    using Nokia.CareSuite.Applications.ApplicationLauncher.InfoService;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Preferences;
    using Nokia.CareSuite.Applications.ApplicationLauncher.SignIn;
    using Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService;
    using Nokia.CareSuite.Applications.ApplicationLauncher.View;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.Net.SelectedProxy;

    /// <summary>
    /// MainForm of the ApplicationLauncher.
    /// </summary>
    public partial class ApplicationLauncherMainFormView : CareSuiteForm, IApplicationLauncherMainFormView
    {
        /// <summary>
        /// Drives the main window, and is activated at the end of Initialize and deactivated on
        /// close.
        /// </summary>
        private readonly Presenter.ApplicationLauncherPresenter presenter;
        private readonly Presenter.LaunchListPresenter launchListPresenter;
        private readonly Presenter.UpdateListPresenter updateListPresenter;
        private readonly IPreferencesEditorModel preferencesEditorModel;

        /// <summary>
        /// Created once with the form and reused, so every Preferences click opens the same editor
        /// instance.
        /// </summary>
        private readonly PreferencesEditorView preferencesEditor = new PreferencesEditorView();
        private LaunchListView launchListView;
        private UpdateListView updateListView;
        /// <summary>
        /// Counts the ItemAdded events from featuresControl, and sets the features panel height at
        /// 30 pixels per item plus 30.
        /// </summary>
        private int featuresCount;

        /// <summary>
        /// Initializes a new instance of the ApplicationLauncherMainFormView class.
        /// </summary>
        /// <param name="applicationInfoService">Application information service.</param>
        /// <param name="applicationUpdateService">Application update service.</param>
        /// <param name="preferencesEditorModel">Model for the preferences tree.</param>
        /// <param name="selectedProxy">Selected proxy to use for update.</param>
        /// <param name="formHost">Form host.</param>
        /// <param name="applicationInfo">Application information.</param>
        /// <param name="preferences">Preference storage.</param>
        public ApplicationLauncherMainFormView(
            IApplicationInfoService applicationInfoService,
            IApplicationUpdateService applicationUpdateService,
            IPreferencesEditorModel preferencesEditorModel,
            ISelectedProxy selectedProxy,
            IFormHost formHost,
            IApplicationInfo applicationInfo,
            IPreferences preferences)
        {
            // The views are created here and not in Initialize, because the list presenters below
            // need the view instances when they are built.
            this.preferencesEditorModel = preferencesEditorModel;
            this.CreateLaunchListView();
            this.CreateUpdateListView();

            // The sign-in adapter gets this form as its first argument, and it is wrapped into the
            // one model that all three presenters share.
            var signInAdapter = new SignInAdapter(this, selectedProxy, formHost, applicationInfo, preferences);
            var applicationLauncherModel = new ApplicationLauncherModel(
                applicationInfoService,
                applicationUpdateService,
                signInAdapter);

            this.presenter = new Presenter.ApplicationLauncherPresenter(this, applicationLauncherModel);
            this.launchListPresenter = new Presenter.LaunchListPresenter(this, this.launchListView, applicationLauncherModel);
            this.updateListPresenter = new Presenter.UpdateListPresenter(this, this.updateListView, applicationLauncherModel);
        }

        /// <summary>
        /// Initializes the main window form.
        /// </summary>
        public void Initialize()
        {
            // Must run before any designer control is touched, because the constructor does not
            // create them.
            this.InitializeComponent();

            try
            {
                // Runs first so that a corrupt user config file is deleted before the saved size
                // is read from the settings.
                TryRecoverApplicationSettings();
                this.Size = Properties.Settings.Default.MainWindowRestoreSize;
            }
            catch (Exception)
            {
                // Any failure to read the saved size falls back to the size of the designer's
                // MinimumSize.
                this.Size = new System.Drawing.Size(645, 420);
            }

            this.mainMenuStrip.Renderer = new CareSuiteMenuStripRenderer();

            this.preferencesEditor.Icon = this.Icon;
            this.preferencesEditor.Initialize(this.preferencesEditorModel);
            this.launchListPresenter.Initialize();
            // Both views go into cell (0,0) of rootTable, and the update list was created hidden,
            // so only one view shows at a time; FeatureSelected switches between them.
            this.rootTable.Controls.Add(this.launchListView, 0, 0);
            this.updateListPresenter.Initialize();
            this.rootTable.Controls.Add(this.updateListView, 0, 0);
            this.SetUpdatesAvailableStatus(string.Empty, false);
            this.SetApplicationDescription(string.Empty);

            this.featuresControl.FeatureSelected += this.FeatureSelected;
            this.featuresControl.ItemAdded += this.FeaturesControlItemAdded;

            // Activation comes last, after the views and the feature events are wired, so anything
            // the presenter pushes back has controls and handlers in place.
            this.presenter.Activate();
        }
        /// <summary>
        /// Initialises the features 
        /// </summary>
        /// <param name="features"></param>
        public void InitializeFeatures(IEnumerable<Feature> features)
        {
            this.featuresControl.SetFeatures(features);
        }
        /// <summary>
        /// Set the application description
        /// </summary>
        /// <param name="description">to be set</param>
        public void SetApplicationDescription(string description)
        {
            // The same pattern appears in each setter below: off the UI thread, the call is
            // re-issued through Invoke, which blocks the caller until the UI thread has run it.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                    {
                        this.SetApplicationDescription(description);
                    });

                return;
            }

            this.selectedApplicationDescriptionLabel.Text = description;
        }
        /// <summary>
        /// sets the cursor 
        /// </summary>
        /// <param name="cursor"></param>
        public void SetCursor(Cursor cursor)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                    {
                        this.SetCursor(cursor);
                    });

                return;
            }

            this.Cursor = cursor;
        }
        /// <summary>
        /// Pops a dialog
        /// </summary>
        /// <param name="error">Exception to be shown</param>
        public void ShowErrorDialog(Exception error)
        {
            //check if it invokes
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so a worker thread that reports an error waits here until
                // the user closes the dialog.
                this.Invoke(new Action<Exception>(this.ShowErrorDialog), error);
                return;
            }

            // show the dialog
            using (var dialog = new ExceptionDialog(error))
            {
                dialog.ShowDialog(this);
            }
        }
        /// <summary>
        /// Pops a warning dialog
        /// </summary>
        /// <param name="message">string to be displayed</param>
        public void ShowWarningDialog(string message)
        {
            //check if it invokes
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.ShowWarningDialog), message);
                return;
            }

            // show the dialog
            using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
            {                
                dialog.ShowDialog(this);
            }
        }
        /// <summary>
        /// shows software update material at the bottom of the screen
        /// </summary>
        /// <param name="message">update available</param>
        /// <param name="panelVisible">Visible in case check succeed</param>
        public void SetUpdatesAvailableStatus(string message, bool panelVisible)
        {
            // Called from Initialize with an empty message to clear the designer's placeholder
            // text.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                    {
                        this.SetUpdatesAvailableStatus(message, panelVisible);
                    });

                return;
            }

            this.lblNewVersionAvailable.Text = message;
            this.newVersionPanel.Visible = panelVisible;
        }
        /// <summary>
        /// Deactivates the presenter when the window closes
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The presenter is deactivated only when no handler has cancelled the close.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                this.presenter.Deactivate();
            }
        }
        /// <summary>
        /// On closing event of the window
        /// </summary>
        /// <param name="e">FormClosinEventArg</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The size is saved only for a close that has not been cancelled.
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }

            try
            {
                Properties.Settings settings = Properties.Settings.Default;
                // When the window is maximized or minimized, RestoreBounds holds the normal size,
                // so the next launch opens at a normal size rather than full screen or minimized.
                settings.MainWindowRestoreSize = (this.WindowState == FormWindowState.Normal) ? this.Size : this.RestoreBounds.Size;
                // Any failure while saving is swallowed, so the window can still close.
                settings.Save();
            }
            catch (Exception)
            {
                // ignored
            }
        }
        /// <summary>
        /// Tries to recover application settings in case of configuration corruption
        /// </summary>
        private static void TryRecoverApplicationSettings()
        {
            try
            {
                // Opening the per-user configuration parses the user config file, so a corrupt
                // file surfaces here as a ConfigurationErrorsException.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException cex)
            {
                if (File.Exists(cex.Filename))
                {
                    // Deleting the file named by the exception lets the settings fall back to
                    // their defaults on the next read. Only this exception type is handled; others
                    // reach the caller's catch in Initialize.
                    File.Delete(cex.Filename);
                }
            }
        }
        /// <summary>
        /// Creates a LaunchListView
        /// </summary>
        private void CreateLaunchListView()
        {
            this.launchListView = new LaunchListView
                {
                    Dock = DockStyle.Fill, Name = "launchListView",
                };            
        }
        /// <summary>
        /// Creates a hidden UpdateListView
        /// </summary>
        private void CreateUpdateListView()
        {
            // Starts hidden so that the launch list is the visible view until a feature is
            // selected.
            this.updateListView = new UpdateListView
                {
                    Dock = DockStyle.Fill, Name = "updateListView", Visible = false
                };   
        }
        /// <summary>
        /// On clicking the preferences button
        /// </summary>
        /// <param name="sender"> Menu item</param>
        /// <param name="e">Event arg</param>
        private void HandlePreferencesToolStripMenuItemClick(
            Object sender,
            EventArgs e)
        {
            // Shown modally with this form as owner, so the main window is blocked until the
            // editor closes.
            this.preferencesEditor.ShowDialog(this);
        }
        /// <summary>
        /// On clicking exit button
        /// </summary>
        /// <param name="sender">Exit menu item</param>
        /// <param name="e">EventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Only Application main needs to catch exceptions.")]
        private void OnExitToolStripMenuItemClick(
            Object sender,
            EventArgs e)
        {
            // Exiting goes through the presenter; this handler does not close the form itself.
            this.presenter.OnExitApplication();
        }
        /// <summary>
        /// About button for the application
        /// </summary>
        /// <param name="sender">Should be the about menu buttons</param>
        /// <param name="e">EventArgs</param>
        private void OnAboutApplicationToolStripMenuItemClick(
            Object sender,
            EventArgs e)
        {
            using (var dialog = new AboutDialog())
            {
                dialog.ShowDialog(this);
            }
        }
        /// <summary>
        /// On feature select, sets visibility to choice of the layout
        /// </summary>
        /// <param name="sender">Generated by the widget</param>
        /// <param name="e">Feature Event arguments</param>
        private void FeatureSelected(object sender, FeatureSelectedEventArgs e)
        {
            // Only the exact name "Applications" shows the launch list; any other feature name,
            // including an unknown one, shows the update list.
            if (e.FeatureName == "Applications")
            {
                this.launchListView.Visible = true;
                this.updateListView.Visible = false;
            }
            else
            {
                this.launchListView.Visible = false;
                this.updateListView.Visible = true;
            }
        }
        /// <summary>
        /// when new item is added in FeaturesControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeaturesControlItemAdded(object sender, EventArgs e)
        {
            this.featuresCount++;

            // Grows the panel by one 30-pixel row per added item, but only while it is shorter
            // than the left panel minus 30. For example, with a 358-pixel left panel, growth stops
            // once the height reaches 328 or more.
            if (this.featuresPanel.Height < (this.LeftPanel.Height - 30))
            {
                this.featuresPanel.Height += 30;
            }
        }
        private void ApplicationLauncherMainFormViewSizeChanged(object sender, EventArgs e)
        {
            // Recomputes the features panel height whenever the window resizes, because
            // LeftPanel's height, and so the cap, changes with the window.
            this.SetFeatureControlSize();
        }
        private void SetFeatureControlSize()
        {
            // One 30-pixel row per feature plus one row, which matches the panel's top padding of
            // 20 pixels plus margin. For example, 3 features give 120 pixels.
            this.featuresPanel.Height = 30 * (this.featuresCount + 1);

            // Caps the height at the left panel height minus 30. For example, 12 features give
            // 390, which with a 358-pixel left panel is cut to 328.
            if (this.featuresPanel.Height > (this.LeftPanel.Height - 30))
            {
                this.featuresPanel.Height = this.LeftPanel.Height - 30;
            }
        }
    }
}
