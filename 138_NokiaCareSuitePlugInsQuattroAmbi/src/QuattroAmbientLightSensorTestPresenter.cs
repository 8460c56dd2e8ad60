/*
 * Connects the sensor test model to its view by turning model events into view updates. StartTest
 * subscribes to reports and the stop event, then initializes and starts the model. Each successful
 * report becomes a Lux reading with a grey-scale colour, and a failed read shows the model's
 * message. StopTest detaches only the report handler, so TestStopped still resets the view. A
 * product state change resets the view, then either shows the disconnected state or shows the main
 * panel.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public class QuattroAmbientLightSensorTestPresenter
    {
        /// <summary>
        /// Raw brightness thresholds, where the displayed value is the raw value divided by 1000.
        /// Each constant is the lowest raw value that gets its colour.
        /// </summary>
        private const int WhiteLowerLimit = 800001;
        private const int LightGrayLowerLimit = 450001;
        private const int DarkGrayLowerLimit = 100001;
        private IQuattroAmbientLightSensorTestModel model;
        private IQuattroAmbientLightSensorTestView view;
        public QuattroAmbientLightSensorTestPresenter(IQuattroAmbientLightSensorTestModel model, IQuattroAmbientLightSensorTestView view)
        {
            this.model = model;
            this.view = view;
            ResetView();
            this.model.ProductStateChanged += (sender, arguments) =>
            {
                ResetView();
                // A product that is disconnected or not ready disables Start and hides the main
                // panel. The return skips the connected branch below.
                if ((arguments.NewState.IsProductConnected == false) || (arguments.NewState.IsReady == false))
                {
                    Utilities.InvokeIfNeeded(this.view, viewItem =>
                    {
                        viewItem.SetStartButtonState(false);
                        viewItem.SetDeviceDisconnectedState(true);
                        viewItem.SetMainPanelVisible(false);
                    });
                    return;
                }

                Utilities.InvokeIfNeeded(this.view, viewItem =>
                {
                    viewItem.SetStartButtonState(true);
                    viewItem.SetDeviceDisconnectedState(false);
                    viewItem.SetMainPanelVisible(true);
                });
            };
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void StartTest()
        {
            view.SetFailureMessage(string.Empty);
            view.SetStartButtonState(false);
            view.SetStopButtonState(true);
            AttachReportEvent();
            AttachStopEvent();
            model.Initialize();
            model.StartTest();
        }

        public void StopTest()
        {
            view.SetStopButtonState(false);
            // The stop handler stays attached so that the model's TestStopped event can still
            // reset the view and detach it.
            DetachReportEvent();
            model.StopTest();
        }

        private void OnBrightnessReadReport(object sender, BrightnessReadReportEventArgs e)
        {
            long lux;
            
            if (e.ReadResult)
            {
                // Integer division truncates the value. For example, a raw 450500 shows "450 Lux";
                // it is at least LightGrayLowerLimit but below WhiteLowerLimit, so it is shown in
                // light gray.
                lux = e.Brightness / 1000;

                var reportedValueText = string.Format(CultureInfo.InvariantCulture, "{0} Lux", lux.ToString(CultureInfo.InvariantCulture));
                var color = Color.White;
                // The limits are checked from darkest upward, so the first limit the raw value
                // falls below picks the colour.
                if (e.Brightness < DarkGrayLowerLimit) {
                    color = Color.Black;
                }
                else if(e.Brightness < LightGrayLowerLimit) {
                    color = Color.DarkGray;
                }
                else if(e.Brightness < WhiteLowerLimit) {
                    color = Color.LightGray;
                }
                else {
                    color = Color.White;
                }

                Utilities.InvokeIfNeeded(view, viewItem =>
                {
                    viewItem.SetSensorReportedValue(reportedValueText);
                    viewItem.SetSensorReportedValueColor(color);
                });
                return;
            }

            // A failed read stops further reports from reaching this presenter, clears the display
            // and shows the failure message. The stop handler stays attached.
            DetachReportEvent();
            ResetView();
            Utilities.InvokeIfNeeded(view, viewItem => viewItem.SetFailureMessage(e.FailureMessage));
        }

        private void DetachReportEvent()
        {
            model.BrightnessReadReport -= OnBrightnessReadReport;
        }

        private void AttachReportEvent()
        {
            model.BrightnessReadReport += OnBrightnessReadReport;
        }

        private void DetachStopEvent()
        {
            model.TestStopped -= OnTestStopped;
        }

        private void AttachStopEvent()
        {
            model.TestStopped += OnTestStopped;
        }

        private void OnTestStopped(object sender, EventArgs e)
        {
            // This pairs with AttachStopEvent in StartTest, so a completed stop leaves no
            // subscription behind for the next run.
            DetachStopEvent();
            ResetView();
        }

        /// <summary>
        /// Returns the view to idle: Start enabled, Stop disabled, reading cleared with white text,
        /// and the disconnected indicator off. The product-state handler may then change these
        /// settings.
        /// </summary>
        private void ResetView()
        {
            Utilities.InvokeIfNeeded(view, viewItem =>
            {
                viewItem.SetStartButtonState(true);
                viewItem.SetStopButtonState(false);
                viewItem.ClearSensorReportedValue();
                viewItem.SetSensorReportedValueColor(Color.White);
                viewItem.SetDeviceDisconnectedState(false);
            });
        }
    }
}
