/*
 * Links the view and the model. It copies the saved auto-read choice into the view, reacts to
 * checkbox toggles and Read clicks, and listens to the model's product-state and error events and
 * to the switch watcher. Every switch result, from a manual read or from the watcher, goes through
 * OnSwitchStateChanged into view.SwitchTests and then view.LoadSwitchStates. The watcher's
 * SwitchStateChanged handler is attached only while the watcher runs, and each start and stop
 * checks HasStarted to avoid attaching it twice.
 */
namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Presenter for papi switch test application.
    /// </summary>
    internal sealed class PapiSwitchTestPresenter : IActivatable
    {
        private readonly IPapiSwitchTestView view;
        private readonly IPapiSwitchTestModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiSwitchTestPresenter"/> class.
        /// </summary>
        /// <param name="view">The view used by the presenter.</param>
        /// <param name="model">The model used by the presenter.</param>
        public PapiSwitchTestPresenter(IPapiSwitchTestView view, IPapiSwitchTestModel model)
        {
            this.view = view;
            this.model = model;
            // Manual reading is enabled exactly when automatic reading is off; the presenter keeps
            // these two settings opposite throughout.
            this.view.ReadAutomatically = this.model.ReadSwitchStatesAutomatically;
            this.view.ManualReadingEnabled = !this.model.ReadSwitchStatesAutomatically;
        }

        #region IActivatable Members

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Starts from an empty grid, so states read in an earlier session are not shown for a
            // product that may since have changed.
            this.ClearSwitchStates();
            this.model.SwitchWatcher.ErrorOccured += this.OnErrorOccured;
            this.model.ProductStateChanged += this.OnProductStateChanged;
            // Handlers are attached before model.Activate, so events the model raises from then on
            // reach them.
            this.model.Activate();
            if (this.model.ReadSwitchStatesAutomatically && !this.model.SwitchWatcher.HasStarted && this.model.IsProductConnected())
            {
                this.StartSwitchTestAsync();
            }
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            this.model.SwitchWatcher.ErrorOccured -= this.OnErrorOccured;
            this.model.ProductStateChanged -= this.OnProductStateChanged;
            if (this.model.SwitchWatcher.HasStarted)
            {
                this.StopSwitchTestAsync();
            }

            this.model.Deactivate();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Enable or disable automatic switch states reading.
        /// </summary>
        public void ChangeAutomaticSwitchStatesReading()
        {
            // The checkbox decides here: its value overwrites the model's setting.
            this.model.ReadSwitchStatesAutomatically = this.view.ReadAutomatically;
            this.view.ManualReadingEnabled = !this.view.ReadAutomatically;
            // Example: ticking the box while the watcher is stopped sets the model to true,
            // disables Read and starts the watcher. Unticking it while the watcher runs enables
            // Read again and stops it.
            if (this.model.ReadSwitchStatesAutomatically)
            {
                if (!this.model.SwitchWatcher.HasStarted)
                {
                    this.StartSwitchTestAsync();
                }
            }
            else if (this.model.SwitchWatcher.HasStarted)
            {
                this.StopSwitchTestAsync();
            }
        }

        /// <summary>
        /// Loads switch states.
        /// </summary>
        public void LoadSwitchStates()
        {
            // Reads synchronously on the calling thread, then sends the result through the same
            // handler the watcher uses, so both paths fill the grid the same way.
            IEnumerable<SwitchTestInfo> switchesInfo = this.model.SwitchWatcher.ReadSupportedSwitchTests();
            this.OnSwitchStateChanged(
                this,
                new SwitchStateChangedEventArgs(switchesInfo));
        }

        #endregion

        #region Private Methods

        private void ClearSwitchStates()
        {
            this.view.ClearSwitchStates();
        }

        private void StartSwitchTestAsync()
        {
            // Subscribing before StartAsync lets the first change the watcher reports reach the
            // view; a handler left from a run that ended on an error is not attached twice.
            this.model.SwitchWatcher.SwitchStateChanged -= this.OnSwitchStateChanged;
            this.model.SwitchWatcher.SwitchStateChanged += this.OnSwitchStateChanged;
            this.model.SwitchWatcher.StartAsync();
        }

        private void StopSwitchTestAsync()
        {
            // Unsubscribed before StopAsync, so results that arrive while the watcher stops no
            // longer update the grid.
            this.model.SwitchWatcher.SwitchStateChanged -= this.OnSwitchStateChanged;
            this.model.SwitchWatcher.StopAsync();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when product state has changed.
        /// </summary>
        /// <param name="sender">The source control.</param>
        /// <param name="e">The instance containing the event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This code is well structured.")]
        private void OnProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            this.ClearSwitchStates();
            if (e.IsConnected)
            {
                this.view.AutomaticReadingEnabled = true;
                // Example: connected, not in test mode, automatic reading off. The checkbox and
                // the Read button are enabled, the warning shows, and the watcher is left alone.
                this.view.ManualReadingEnabled = !this.model.ReadSwitchStatesAutomatically;
                this.view.OverviewWarningVisible = !e.TestMode;
                if (this.model.ReadSwitchStatesAutomatically)
                {
                    if (this.model.SwitchWatcher.HasStarted)
                    {
                        // A running watcher is stopped and started again, so reading restarts for
                        // the newly reported product without a second subscription.
                        this.StopSwitchTestAsync();
                    }

                    this.StartSwitchTestAsync();
                }
            }
            else
            {
                // With no product connected, neither reading mode is allowed and the warning
                // always shows.
                this.view.AutomaticReadingEnabled = false;
                this.view.ManualReadingEnabled = false;
                this.view.OverviewWarningVisible = true;
                if (this.model.SwitchWatcher.HasStarted)
                {
                    this.StopSwitchTestAsync();
                }
            }
        }

        private void OnErrorOccured(object sender, ErrorEventArgs e)
        {
            this.ClearSwitchStates();
            // The error carries no product state, so the model is asked directly whether the
            // warning should show. The watcher is left as it is.
            if (this.model.IsProductConnected())
            {
                bool testMode = this.model.IsProductInTestMode();
                this.view.OverviewWarningVisible = !testMode;
            }
            else
            {
                this.view.OverviewWarningVisible = true;
            }
        }

        private void OnSwitchStateChanged(object sender, SwitchStateChangedEventArgs e)
        {
            // SwitchTests must be set before LoadSwitchStates, because the view's refresh reads
            // that property.
            this.view.SwitchTests = e.SwitchTestInfoCollection;
            this.view.LoadSwitchStates();
        }
        #endregion
    }
}
