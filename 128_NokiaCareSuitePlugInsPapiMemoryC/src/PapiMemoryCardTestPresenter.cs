using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.PapiMemoryCardTest.Properties;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiMemoryCardTest
{
    /// <summary>
    /// <para>
    /// This is the Plug-in's ‘Presenter’ component. This is a concrete class responsible for intercepting
    /// events triggered by the view component, passing those events to the model if the business layer
    /// needs to process the events, and subsequently updating and controlling the required view component.
    /// </para>
    /// </summary>
    internal sealed class PapiMemoryCardTestPresenter : IActivatable
    {
        #region Member variables

        private readonly IPapiMemoryCardTestView view;
        private readonly IPapiMemoryCardTestModel model;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PapiMemoryCardTestPresenter class.
        /// </summary>
        /// <param name="view">The view for this presenter</param>
        /// <param name="model">The model for this presenter</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "Null references are validated.")]
        public PapiMemoryCardTestPresenter(IPapiMemoryCardTestView view, IPapiMemoryCardTestModel model)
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

        #region Public methods

        /// <summary>
        /// Initialize UI components and other member variables to the default state.
        /// </summary>
        public void Activate()
        {
            model.ProductStateChanged += ProductStateChanged;
            
            model.Activate();
        }

        /// <summary>
        /// Deactivates the model, stops listening to it and clears the test result.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
            model.ProductStateChanged -= ProductStateChanged;
            view.SetLabel("-");
        }

        /// <summary>
        /// Handles the Read Memory Card Status button clicked
        /// </summary>
        public void HandleReadMemoryCardStatusButtonClicked()
        {
            view.SetLabel("-");
            view.SetLabel(model.RunMemoryCardTest());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Updates the view according to the current connection state and product mode.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">The current connection state and product mode</param>
        [SuppressMessage(
            "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Readability of the code improved by larger method")]
        private void ProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                view.SetViewState(ViewState.WarningWithoutProperties, Resources.MemoryCardTest_ProductNotConnected);
                view.SetLabel("-");
                return;
            }

            if (e.Mode != PapiProductMode.Normal)
            {
                view.SetViewState(ViewState.Warning, Resources.MemoryCardTest_ChangeProductMode);
                view.SetLabel("-");
                return;
            }

            view.SetViewState(ViewState.Normal);
        }

        #endregion
    }
}
