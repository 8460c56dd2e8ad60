/*
 * Drives the ambient light sensor test view from the model. It fills static texts at construction,
 * forwards Activate, Deactivate and StartTest to the model, and turns model events into view
 * updates. Connection state decides whether controls are enabled and triggers a sensor id read.
 * Test results go to the view's status display, and any error shows the warning with its message.
 */
using System;
using Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class BraretixAmbientLightSensorTestPresenter
    {
        private readonly IBraretixAmbientLightSensorTestView view;
        private readonly IBraretixIsiAmbientLightSensorTestModel model;

        public BraretixAmbientLightSensorTestPresenter(IBraretixAmbientLightSensorTestView view,
                                                    IBraretixIsiAmbientLightSensorTestModel model)
        {
            this.view = view;
            this.model = model;

            // Subscriptions are made in the constructor, so they already exist when Activate
            // replays the current state.
            this.model.BraretixIsiStateChanged += HandleBraretixIsiStateChanged;
            this.model.BraretixAmbientLightSensorTestEvent += HandleTestFinished;
            this.model.ErrorOccured += HandleErrorOccured;

            this.view.SetOverviewText(Resources.OverviewText);
            this.view.SetTestInstruction(Resources.AlsTestInstruction);
            this.view.SetPlugInName(Resources.Feature_DisplayName);
        }

        public void Activate()
        {
            // The warning is cleared before model.Activate because activation raises state and
            // error events synchronously, and an error raised there must stay visible.
            view.SetWarningVisible(false);
            view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void StartTest()
        {
            view.SetWarningVisible(false);
            model.StartTest();
        }

        private void HandleBraretixIsiStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            var state = e.NewState;
            // Only connection is checked, not readiness. A connected device that is not ready
            // first gets the model's disconnected error; this branch then hides the warning, and a
            // failing sensor read shows it again.
            if (state.IsProductConnected)
            {
                view.ClearResults();
                view.EnableControls();
                view.SetWarningVisible(false);

                try
                {
                    view.SetAlsId(model.ReadSensorId());
                }
                catch(InvalidOperationException ex)
                {
                    // Covers the InvalidOperationException that ReadSensorId can throw while
                    // disposing its connection.
                    HandleErrorOccured(this, new BraretixAmbientLightSensorTestErrorEventArgs(ex.Message));
                }
                catch(NullReferenceException)
                {
                    // Connected but not ready yet: no execution exists to read the sensor with.
                    HandleErrorOccured(this, new BraretixAmbientLightSensorTestErrorEventArgs(Resources.ProductDisconnectedMessage));
                }
            }
            else
            {
                // Controls are disabled, but earlier results stay shown because ClearResults runs
                // only when the product is connected.
                view.DisableControls();
            }
        }

        private void HandleErrorOccured(object sender, BraretixAmbientLightSensorTestErrorEventArgs e)
        {
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
        }

        private void HandleTestFinished(object sender, BraretixAmbientLightSensorTestEventArgs e)
        {
            var status = e.Status;
            view.SetAmbientLightSensorStatus(status);
        }
    }
}
