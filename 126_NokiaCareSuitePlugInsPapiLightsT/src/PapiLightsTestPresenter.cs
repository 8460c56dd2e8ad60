namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiLightsTest.Properties;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Presenter for lights test
    /// </summary>
    public sealed class PapiLightsTestPresenter : IActivatable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiLightsTestPresenter"/> class.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="model">Model.</param>
        public PapiLightsTestPresenter(IPapiLightsTestView view, IPapiLightsTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;
        }

        #endregion

        #region Fields

        private readonly IPapiLightsTestView view;
        private readonly IPapiLightsTestModel model;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Subscribed before activating the model, because Activate raises the first state
            // events at once.
            this.model.ProductStateChanged += this.ProductStateChanged;

            this.model.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // The model is deactivated before unsubscribing, so the final state it raises still
            // reaches this presenter.
            this.model.Deactivate();

            this.model.ProductStateChanged -= ProductStateChanged;
        }

        /// <summary>
        /// Handles Product StateChanged event
        /// <remarks>This is public method to support static code analysis.</remarks>
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Encapsulate the data passed for the product state changed event</param>
        public void ProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            // The connection check comes first; a disconnected product gets the not-connected
            // warning whatever its mode.
            if (!e.IsConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.LightsTest_ProductNotConnected);
            }
            else if (e.Mode == PapiProductMode.Local || e.Mode == PapiProductMode.Test)
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                this.view.SetViewState(ViewState.Warning, Resources.LightsTest_ChangeProductMode);
            }
        }

        #endregion
    }
}
