using System;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    /// <summary>
    /// PapiAudioInputTest presenter.
    /// </summary>
    internal sealed class PapiAudioInputTestPresenter : IActivatable
    {
        /// <summary>
        /// The view interface reference.
        /// </summary>
        private readonly IPapiAudioInputTestView view;

        /// <summary>
        /// The model interface reference.
        /// </summary>
        private readonly IPapiAudioInputTestModel model;

        /// <summary>
        /// Connection state from the last ProductChanged event.
        /// </summary>
        private bool productConnected;

        /// <summary>
        /// Initializes a new instance of the PapiAudioInputTestPresenter class.
        /// </summary>
        /// <param name="view">The view interface reference.</param>
        /// <param name="model">The model interface reference.</param>
        public PapiAudioInputTestPresenter(IPapiAudioInputTestView view, IPapiAudioInputTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            model.ProductChanged += this.HandleProductChanged;
            model.DataPackageChanged += this.HandleDataPackageChanged;
            model.ErrorOccured += this.HandleErrorOccured;

            this.view = view;
            this.model = model;
        }

        /// <summary>
        /// Activates the plug-in.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

        internal void StartAudioInputTest()
        {
            this.ReadUserConfiguration();

            this.model.StartTestAsync();
            this.view.EnableStartButton(false);
            this.view.EnableStopButton(true);

        }

        internal void StopAudioInputTest()
        {
            this.model.StopTestAsync();
            this.view.EnableStartButton(true);
            this.view.EnableStopButton(false);

        }

        /// <summary>
        /// Reads the user configuration from view and stores it to model.
        /// </summary>
        private void ReadUserConfiguration()
        {
            this.model.SetInputType(this.view.SelectedInput);
        }

        private void HandleErrorOccured(object sender, ErrorOccuredEventArgs e)
        {
            this.view.ShowErrorDialog(Properties.Resources.TestFailedMessage);
            this.view.EnableStartButton(true);
            this.view.EnableStopButton(false);
        }

        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            this.productConnected = e.ProductConnected;
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.NoProductConnectedText);
                return;
            }

            if (!e.DataPackageAvailable)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.NoDataPackageSelectedText);
                return;
            }

            if (this.model.IsProductInTestMode())
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                this.view.SetViewState(ViewState.Warning, Properties.Resources.ChangeProductModeMessage);
            }
        }

        /// <summary>
        /// Handles the DataPackageChanged event of the presenter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A DataPackageChangedEventArgs that contains the event data.</param>
        private void HandleDataPackageChanged(object sender, DataPackageChangedEventArgs e)
        {
            if (!this.productConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.NoProductConnectedText);
                return;
            }

            if (!e.DataPackageAvailable)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.NoDataPackageSelectedText);
                return;
            }

            if (this.model.IsProductInTestMode())
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                this.view.SetViewState(ViewState.Warning, Properties.Resources.ChangeProductModeMessage);
            }
        }
    }
}
