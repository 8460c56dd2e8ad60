/*
 * Hosts the switch-test screen and passes every user action to a presenter, which drives the
 * screen back through the view interface's properties and methods. The constructor builds the
 * controls, then a model from the injected services, then the presenter over both. Property
 * setters and grid updates may come from any thread, so each one goes through InvokeIfNeeded and
 * touches the control only on its UI thread. The checkbox handler is attached only between
 * Activate and Deactivate, so checkbox changes outside that window do not reach the presenter.
 */
namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Plugin view for papi switch test application.
    /// </summary>
    [PlugIn]
    [Feature("Switch Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [FeatureImplementation("PAPI")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Nature of plugin model.")]
    [SuppressMessage("Microsoft.Naming", "CA1719:ParameterNamesShouldNotMatchMemberNames", MessageId = "1#", Justification = "For X and Y probe operations this is hard to avoid.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Additional values required for DelegateBinding and DropDown control.")]
    [ExcludeFromCodeCoverage]
    public sealed partial class PapiSwitchTestView : IPapiSwitchTestView, IActivatable
    {
        /// <summary>
        /// Created once in the constructor and holds all reading logic. Apart from SwitchTests, the
        /// view keeps no switch state of its own.
        /// </summary>
        private readonly PapiSwitchTestPresenter presenter;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiSwitchTestView"/> class.
        /// </summary>
        /// <param name="papi">The instance of IPapi to use within the application.</param>
        /// <param name="productModeManager">The instance of IPapiProductModeManager to use within the application.</param>
        /// <param name="preferences">The instance of IPreferences to use within the application.</param>
        [CLSCompliant(false)]
        public PapiSwitchTestView(IPapi papi, IPapiProductModeManager productModeManager, IPreferences preferences)
            : base()
        {
            // Must run before the presenter is built, because the presenter constructor at once
            // writes ReadAutomatically and ManualReadingEnabled, which use ckAutoRead and
            // buttonRead.
            this.InitializeComponent();
            // Replaces the display name set inside InitializeComponent with the resource value.
            PlugInName = Resources.Feature_DisplayName;
            IPapiSwitchTestModel model = new PapiSwitchTestModel(papi, productModeManager, preferences);
            this.presenter = new PapiSwitchTestPresenter(this, model);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the test can read states automatically.
        /// </summary>
        /// <value>
        /// <c>true</c> if the test can read states automatically; otherwise, <c>false</c>.
        /// </value>
        public bool AutomaticReadingEnabled
        {
            get
            {
                // When called from another thread, the read is moved to the UI thread; the result
                // is whether the checkbox can be used.
                return this.InvokeIfNeeded(() => this.ckAutoRead.Enabled);
            }

            set
            {
                // Only enables or disables the checkbox; whether it is ticked is kept separately
                // in ReadAutomatically.
                this.InvokeIfNeeded(() => this.ckAutoRead.Enabled = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the test can read states manually.
        /// </summary>
        /// <value>
        /// <c>true</c> if the test can read states manually; otherwise, <c>false</c>.
        /// </value>
        public bool ManualReadingEnabled
        {
            get
            {
                return this.InvokeIfNeeded(() => this.buttonRead.Enabled);
            }

            set
            {
                this.InvokeIfNeeded(() => this.buttonRead.Enabled = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show overview warning.
        /// </summary>
        /// <value>
        /// <c>true</c> if overview warning should be visible; otherwise, <c>false</c>.
        /// </value>
        public bool OverviewWarningVisible
        {
            get
            {
                return this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible);
            }

            set
            {
                this.InvokeIfNeeded(() => this.plugInOverview.WarningVisible = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the test should read states automatically.
        /// </summary>
        /// <value>
        /// <c>true</c> if the test should read states automatically; otherwise, <c>false</c>.
        /// </value>
        public bool ReadAutomatically
        {
            get
            {
                // Returns the tick itself, which is the user's choice of automatic reading, not
                // whether the box is usable.
                return this.InvokeIfNeeded(() => this.ckAutoRead.Checked);
            }

            set
            {
                // The presenter constructor sets this before the CheckedChanged handler is
                // attached, so restoring the saved choice does not call
                // ChangeAutomaticSwitchStatesReading.
                this.InvokeIfNeeded(() => (this.ckAutoRead.Checked = value));
            }
        }

        /// <summary>
        /// Gets or sets a collection of SwitchTestInfo instances.
        /// </summary>
        public IEnumerable<SwitchTestInfo> SwitchTests
        {
            // Plain storage that the presenter fills just before calling LoadSwitchStates. It is
            // null until the first read, and RefreshSwitchStates depends on it being set because
            // ExecuteForEach throws on a null source.
            get;
            set;
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Clears the states indicators.
        /// </summary>
        public void ClearSwitchStates()
        {
            // Without a window handle, InvokeRequired reports false on every thread, so the call
            // would run on the caller's thread. This guard skips clearing until the handle exists.
            if (!this.IsHandleCreated)
            {
                return;
            }

            // The method group is passed as a MethodInvoker, so Rows.Clear runs on the UI thread.
            this.InvokeIfNeeded(this.dataGridViewSwitches.Rows.Clear);
        }

        /// <summary>
        /// Displays switch states.
        /// </summary>
        public void LoadSwitchStates()
        {
            // Same handle guard as ClearSwitchStates: a read that arrives before the view is shown
            // is dropped, not queued.
            if (!this.IsHandleCreated)
            {
                return;
            }

            // RefreshSwitchStates rebuilds the whole grid, so it runs as one unit on the UI
            // thread.
            this.InvokeIfNeeded(this.RefreshSwitchStates);
        }

        #endregion

        #region IActivatable Members

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void IActivatable.Activate()
        {
            this.InvokeIfNeeded(() =>
            {
                // Attached before presenter.Activate, so the user can toggle automatic reading as
                // soon as the presenter is live.
                this.ckAutoRead.CheckedChanged += this.OnAutoReadCheckedChanged;
                this.presenter.Activate();
            });
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(() =>
            {
                // Detached first, so a checkbox change during or after deactivation cannot start
                // the watcher again.
                this.ckAutoRead.CheckedChanged -= this.OnAutoReadCheckedChanged;
                this.presenter.Deactivate();
            });
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when automatic reading check box check state has changed.
        /// </summary>
        /// <param name="sender">The source control.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnAutoReadCheckedChanged(object sender, EventArgs e)
        {
            // The presenter reads the new value back through ReadAutomatically and does not take
            // it from the event.
            this.presenter.ChangeAutomaticSwitchStatesReading();
        }

        /// <summary>
        /// Called when read button was clicked.
        /// </summary>
        /// <param name="sender">The source control.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnReadClick(object sender, EventArgs e)
        {
            // Starts one synchronous read; the presenter sends the result back through SwitchTests
            // and LoadSwitchStates.
            this.presenter.LoadSwitchStates();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reached only through LoadSwitchStates on the UI thread. It replaces all rows with one
        /// row per switch.
        /// </summary>
        private void RefreshSwitchStates()
        {
            // Layout is suspended so that clearing and adding many rows lays the grid out only
            // once, at ResumeLayout.
            this.dataGridViewSwitches.SuspendLayout();
            this.ClearSwitchStates();
            // The two values go into the Name and States columns in that order. Rows were cleared
            // just before, so rows from an earlier read never remain.
            this.SwitchTests.ExecuteForEach(switchTest => this.dataGridViewSwitches.Rows.Add(switchTest.DisplayName, switchTest.SwitchStateName));
            this.dataGridViewSwitches.ResumeLayout();
        }

        #endregion
    }
}
