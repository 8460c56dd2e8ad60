/*
 * Drives the proximity test view from model events and forwards user actions to the model. The
 * constructor subscribes to the model's three events and fills the view's fixed texts from
 * resources. Activate resets the warning and error text before activating the model, because
 * activating the model can raise state or error events straight away. An error shows the warning
 * and disables the controls until a connected, ready state enables them again.
 */
using System;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.PapiProximitySensorTest.Properties;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest {
    public class PapiProximitySensorTestPresenter {
        private readonly IPapiProximitySensorTestView view;
        private readonly IPapiProximitySensorTestModel model;

        public PapiProximitySensorTestPresenter(IPapiProximitySensorTestView view, IPapiProximitySensorTestModel model) {
            this.view = view;
            this.model = model;

            this.model.PapiStateChanged += new EventHandler<PapiStateChangedEventArgs>(HandlePapiStateChanged);
            this.model.PapiProximitySensorTestEvent += new EventHandler<PapiProximitySensorTestEventArgs>(HandleTestFinished);
            this.model.ErrorOccured += new EventHandler<PapiProximitySensorTestErrorEventArgs>(HandleErrorOccured);

            this.view.SetOverviewText(Resources.OverviewText);
            this.view.SetTestInstruction(Resources.ProximityTestInstruction);
            this.view.SetPlugInName(Resources.Feature_DisplayName);
        }

        public void Activate() {
            this.view.SetWarningVisible(false);
            this.view.SetErrorMessage(string.Empty);
            this.model.Activate();
        }

        public void Deactivate() {
            this.model.Deactivate();
        }

        /// <summary>
        /// Start the proximity sensor test.
        /// </summary>
        public void StartTest() {
            // Hides a warning left over from an earlier error before a new run starts.
            view.SetWarningVisible(false);
            model.StartTest();
        }

        private void HandlePapiStateChanged(Object sender, PapiStateChangedEventArgs e) {
            PapiState currentState = e.NewState;

            // Controls are enabled only for a connected product that is also ready.
            if (currentState.IsProductConnected && currentState.IsReady) {
                // Earlier results are cleared on each connected, ready state, so a reconnect
                // starts with an empty result.
                this.view.ClearResults();
                this.view.EnableControls();
                this.view.SetWarningVisible(false);
            } else {
                this.view.DisableControls();
            }
        }

        private void HandleErrorOccured(object sender, PapiProximitySensorTestErrorEventArgs e) {
            this.view.SetWarningVisible(true);
            this.view.SetErrorMessage(e.ErrorMessage);
            this.view.DisableControls();
        }

        private void HandleTestFinished( Object sender, PapiProximitySensorTestEventArgs e )
        {
            ProximitySensorStatus productState = e.Status;

            this.view.SetProximitySensorStatus( productState );
        }
    }
}
