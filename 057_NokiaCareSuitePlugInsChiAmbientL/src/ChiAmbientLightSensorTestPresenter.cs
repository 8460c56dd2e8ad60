/*
 * Connects the ambient light sensor model to its view. Product state changes switch between the
 * ready panel and the disconnected state, and each brightness read becomes a Lux text and a
 * background shade. StartTest attaches the read and stop handlers before it initializes and starts
 * the model, because Initialize creates the NTA connection that the read loop uses. Brightness
 * reads are raised from the worker thread that runs the read loop, so view updates go through
 * InvokeIfNeeded. The read handler is removed on stop or on a failed read, but the stop handler
 * stays until TestStopped, which resets the view.
 */
namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;
    using System.Drawing;
    using System.Globalization;

    using Properties;

    /// <summary>
    /// Class that manages the behavior of the Ambient Light Sensor Test
    /// </summary>
    public class ChiAmbientLightSensorTestPresenter
    {
        // Colors
        private const int WhiteLowerLimit = 800000 + 1;
        /// <summary>
        /// Limits are exclusive lower bounds in raw millivolt units, one above a round number: a
        /// read of 100000 is black, 100001 is dark gray, 450001 is light gray, and 800001 or more
        /// is white.
        /// </summary>
        private const int LightGrayLowerLimit = 450000 + 1;
        private const int DarkGrayLowerLimit = 100000 + 1;

        private IChiAmbientLightSensorTestModel model;
        private IChiAmbientLightSensorTestView view;

        public ChiAmbientLightSensorTestPresenter(IChiAmbientLightSensorTestModel model, IChiAmbientLightSensorTestView view)
        {
            this.model = model;
            this.view = view;

            // Set default view state
            ResetView();

            // Setup product connect/disconnect
            this.model.ProductStateChanged += (sender, arguments) =>
            {
                // ResetView re-enables Start first, and the branch below then overrides it, so a
                // disconnected or not-ready product ends with Start disabled and the panel hidden.
                ResetView();
                if (arguments.NewState.IsProductConnected && arguments.NewState.IsReady)
                {
                    this.view.InvokeIfNeeded(viewItem =>
                    {
                        viewItem.SetStartButtonState(true);
                        viewItem.SetDeviceDisconnectedState(false);
                        viewItem.SetMainPanelVisible(true);
                    });
                }
                else
                {
                    this.view.InvokeIfNeeded(viewItem =>
                    {
                        viewItem.SetStartButtonState(false);
                        viewItem.SetDeviceDisconnectedState(true);
                        viewItem.SetMainPanelVisible(false);
                    });
                }
            };
        }

        /// <summary>
        /// Method that sets up variables and event handlers.
        /// </summary>
        public void Activate()
        {
            model.Activate();
        }

        /// <summary>
        /// Method that releases events and stuff
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Method that starts the sensor test
        /// </summary>
        public void StartTest()
        {
            // Clear status
            view.SetFailureMessage(string.Empty);

            // Update button statuses
            view.SetStartButtonState(false);
            view.SetStopButtonState(true);

            // Attach handlers for read and test stop report
            AttachReportEvent();
            // Handlers are attached before the model starts so that neither the first read nor a
            // quick stop is missed.
            AttachStopEvent();

            // Required initializations
            model.Initialize();

            // Start the test
            model.StartTest(); 
        }

        /// <summary>
        /// Method that stops the test
        /// </summary>
        public void StopTest()
        {
            // The read handler is detached before the model stops, so reads that finish while the
            // loop winds down leave the view untouched; the stop handler stays until TestStopped
            // arrives and resets the view.
            view.SetStopButtonState(false);

            // Detach test report event
            DetachReportEvent();

            model.StopTest();
        }

        private void OnBrightnessReadReport(object sender, BrightnessReadReportEventArgs e)
        {
            if (e.ReadResult)
            {
                // Integer division truncates, so 450999 is shown as "450 Lux".
                long brightnessInVolt = e.Brightness / 1000;
                string reportedValueText = string.Format(CultureInfo.InvariantCulture, "{0} Lux", brightnessInVolt.ToString(CultureInfo.InvariantCulture));

                var color = Color.White;
                if (e.Brightness < DarkGrayLowerLimit)
                {
                    color = Color.Black;
                }
                else if (e.Brightness < LightGrayLowerLimit)
                {
                    color = Color.DarkGray;
                }
                else if (e.Brightness < WhiteLowerLimit)
                {
                    color = Color.LightGray;
                }
                else
                {
                    color = Color.White;
                }

                view.InvokeIfNeeded(viewItem => {
                    viewItem.SetSensorReportedValue(reportedValueText);
                    viewItem.SetSensorReportedValueColor(color);
                });
            }
            else
            {
                // A failed read also ends the model's loop; detaching ignores any later report,
                // and the reset re-enables Start so a new run can begin.
                DetachReportEvent();
                ResetView();
                view.InvokeIfNeeded(viewItem => { viewItem.SetFailureMessage(e.FailureMessage); });
            }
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
            // Detaching means each StartTest subscription fires only once, so repeated runs do not
            // stack handlers.
            DetachStopEvent();
            ResetView();
        }

        private void ResetView()
        {
            view.InvokeIfNeeded(viewItem =>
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
