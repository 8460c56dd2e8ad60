/*
 * Connects the view with the model. It forwards activation to the model, maps each
 * ProductStateChanged event to a view state and warning text, and fills the two SIM status labels
 * when the read button is clicked. The labels are reset to "-" when the product is disconnected,
 * when it is not in Test mode, and when the plug-in is deactivated.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiSimTest.Properties;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiSimTest
{
	/// <summary>
	/// Presenter for SIM test
	/// </summary>
	internal sealed class PapiSimTestPresenter : IActivatable
	{
		private readonly IPapiSimTestView view;
		private readonly IPapiSimTestModel model;

		public PapiSimTestPresenter(IPapiSimTestView view, IPapiSimTestModel model)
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

		/// <summary>
		/// Activates this plugin.
		/// </summary>
		public void Activate()
		{
			// Subscribing before model.Activate lets the view receive the initial state that the
			// model pushes during activation.
			model.ProductStateChanged += new EventHandler<ProductStateChangedEventArgs>(this.ProductStateChanged);
			model.Activate();
		}

		/// <summary>
		/// Deactivates this plugin.
		/// </summary>
		public void Deactivate()
		{
			// Deactivating the model first, while still subscribed, lets its final state event
			// reach the view before the handler is removed.
			model.Deactivate();

            model.ProductStateChanged -= new EventHandler<ProductStateChangedEventArgs>(this.ProductStateChanged);

            this.view.SetLabel(1, "-");
            this.view.SetLabel(2, "-");
        }


        /// <summary>
        /// Sets sim status test results into UI.
        /// </summary>
        public void HandleReadSimStatusButtonClicked()
        {
            // Each call queries PAPI afresh; slot 1 is read and shown before slot 2 is read.
            this.view.SetLabel(1, this.model.ReadSimStatus(1));
            this.view.SetLabel(2, this.model.ReadSimStatus(2));
        }

        private void ProductStateChanged(object sender, ProductStateChangedEventArgs e)
		{
			if (e.IsConnected == false)
			{
				view.SetViewState(ViewState.WarningWithoutProperties, Resources.SimTest_ProductNotConnected);
                this.view.SetLabel(1, "-");
                this.view.SetLabel(2, "-");
                return;
			}

			// A connected product in Test mode enables the panel and leaves the labels as they
			// are; any other mode disables the panel and resets both labels.
			if (e.Mode == PapiProductMode.Test)
			{
				view.SetViewState(ViewState.Normal);
				return;
			}

			view.SetViewState(ViewState.Warning, Resources.SimTest_ChangeProductMode);
            this.view.SetLabel(1, "-");
            this.view.SetLabel(2, "-");
        }
	}
}
