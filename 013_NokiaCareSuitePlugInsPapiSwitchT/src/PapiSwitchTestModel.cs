namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Handles Switch specific interactions with the Papi.
    /// </summary>
    internal sealed class PapiSwitchTestModel : IPapiSwitchTestModel, IActivatable
    {
        /// <summary>
        /// Stores information about Papi instance
        /// </summary>
        private readonly IPapi papi;

        /// <summary>
        /// Stores information about ProductMode Managment
        /// </summary>
        private readonly IPapiProductModeManager productModeManager;

        /// <summary>
        /// Stores the switch test preferences
        /// </summary>
        private readonly SwitchTestPreferences switchTestPreferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiSwitchTestModel"/> class.
        /// </summary>
        /// <param name="papi">The IPapi instance.</param>
        /// <param name="productModeManager">The IPapiProductModeManager instance.</param>
        /// <param name="preferences">
        /// The preferences which store persistent settings.
        /// </param>
        public PapiSwitchTestModel(
            IPapi papi,
            IPapiProductModeManager productModeManager,
            IPreferences preferences)
        {
            this.papi = papi;
            // The watcher shares the same Papi instance as the model, so state events and switch
            // reads refer to the same connected product.
            this.SwitchWatcher = new SwitchWatcher(papi);
            this.productModeManager = productModeManager;
            // Throws ArgumentNullException when preferences is null, so a model can't be built
            // without a preference store.
            switchTestPreferences = new SwitchTestPreferences(preferences);
        }

        /// <summary>
        /// Reports that the ProductState has changed.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        #region Public properties
        
        /// <summary>
        /// Gets the SwitchWatcher
        /// </summary>
        /// <value>The switch watcher.</value>
        public SwitchWatcher SwitchWatcher { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [read switch states automatically].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [read switch states automatically]; otherwise, <c>false</c>.
        /// </value>
        public bool ReadSwitchStatesAutomatically
        {
            get
            {
                // Read from the preference store on every access rather than cached, so a change
                // written elsewhere is seen at once.
                return switchTestPreferences.ReadSwitchStatesAutomatically;
            }

            set
            {
                switchTestPreferences.ReadSwitchStatesAutomatically = value;
            }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Begin listening for available Papi services.
        /// </summary>
        public void Activate()
        {
            // Subscribe to product state events
            papi.StateChanged += this.OnPapiStateChanged;
            // Subscribing before the state check below means a change that happens during the
            // check still raises an event instead of being lost.
            productModeManager.ProductModeChanged += this.OnProductModeChanged;

            // Trigger test phone state check
            PapiState state = papi.GetState();
            // Old and new state are both the current state, because this is an initial report
            // rather than a real transition.
            var args = new PapiStateChangedEventArgs(state, state);
            // Raises ProductStateChanged once on activation, so listeners learn the connection and
            // test mode state without waiting for the first change.
            this.OnPapiStateChanged(papi, args);
        }

        /// <summary>
        /// Stop listening for available Papi services.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Deactivate should never throw an exception.")]
        public void Deactivate()
        {
            // Unsubscribe from product state events
            papi.StateChanged -= this.OnPapiStateChanged;
            // Only removes the handlers; a running switch watcher is not stopped here.
            productModeManager.ProductModeChanged -= this.OnProductModeChanged;
        }

        /// <summary>
        /// Determines whether the product is connected or not
        /// </summary>
        /// <returns>If product is connected then returns true otherwise returns false</returns>
        public bool IsProductConnected()
        {
            // Connected means the Papi reports ready, not that a product object could be fetched.
            return papi.IsReady;
        }

        /// <summary>
        /// Determines whether the product is in test mode or not
        /// </summary>
        /// <returns>If product is in test mode then returns true otherwise returns false</returns>
        public bool IsProductInTestMode()
        {
            // Starts as NotDetermined so a failed query below reads as not in test mode.
            PapiProductMode productMode = PapiProductMode.Unknown;
            try
            {
                // InvalidOperationException is swallowed, so when the mode can't be read the
                // answer is false rather than an exception; other exception types still propagate.
                productMode = productModeManager.GetProductMode();
            }
            catch (InvalidOperationException)
            {
            }
            return PapiProductMode.Test == productMode;
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Called when [papi state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.ProductAdaptation.PapiStateChangedEventArgs"/> instance containing the event data.</param>
        private void OnPapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // Connection comes from the event's new state, but test mode is queried again, since a
            // Papi state event carries no product mode.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(e.NewState.IsReady, this.IsProductInTestMode()));
        }

        /// <summary>
        /// Called when [product mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.CareSuite.ProductModeManagement.PapiProductModeChangedEventArgs"/> instance containing the event data.</param>
        private void OnProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            // Here the mode comes from the event and connection is read live from the Papi, the
            // reverse of the handler above.
            this.OnProductStateChanged(new ProductStateChangedEventArgs(papi.IsReady, PapiProductMode.Test == e.ProductMode));
        }

        /// <summary>
        /// Called when [product state changed].
        /// </summary>
        /// <param name="args">The <see cref="Nokia.CareSuite.PlugIns.PapiSwitchTest.ProductStateChangedEventArgs"/> instance containing the event data.</param>
        private void OnProductStateChanged(ProductStateChangedEventArgs args)
        {
            // The handler is copied to a local so a subscriber removed on another thread between
            // the null check and the call can't cause a null reference.
            var handler = this.ProductStateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion Private methods
    }
}
