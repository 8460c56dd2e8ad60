using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Nta2;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest.Properties;
using Nokia.NtaBlockLibrary;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    /// <summary>
    /// Implementation of the IChiAmbientLightSensorTestModel interface.
    /// </summary>
    public class ChiAmbientLightSensorTestModel : IChiAmbientLightSensorTestModel
    {
        private bool stateChanged;
        private IChiNta2 chiNta;
        private IChiTest chiTest;
        private IPelravikLabel pelravikLabel;
        private IPapi papi;
        private IActionReporting actionReporting;
 
        public ChiAmbientLightSensorTestModel(IChiTest test, IPelravikLabel pelravikLabel, IPapi papi, IThreadingWrapper threadingWrapper, IActionReporting reporting)
        {
            chiTest = test;
            ThreadingWrapper = threadingWrapper;
            actionReporting = reporting;
            this.pelravikLabel = pelravikLabel;
            this.papi = papi;
        }

        /// <summary>
        /// Event that indicates new brightness reads.
        /// </summary>
        public event EventHandler<BrightnessReadReportEventArgs> BrightnessReadReport;

        /// <summary>
        /// Event that indicates test was stopped.
        /// </summary>
        public event EventHandler<EventArgs> TestStopped;

        /// <summary>
        /// Event that indicates test product state has changed.
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Gets or sets the threading mechanism to be used when running the test measurements.
        /// </summary>
        /// <value>
        /// The threading mechanism as an instance of an IThreadingWrapper.
        /// </value>
        public IThreadingWrapper ThreadingWrapper { get; set; }

        public void Activate()
        {
            // Setup state changed
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));

            // Attach events
            chiTest.StateChanged += OnChiTestStateChanged;
        }

        public void Deactivate()
        {
            // Detach events
            chiTest.StateChanged -= OnChiTestStateChanged;

            // Call a state changed manually to release stuff.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));

            // While a run is still ending, ThreadingWrapperWorkCompleted releases the NTA.
            if (ThreadingWrapper.IsRunning == false)
            {
                Release();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            var chiConn = chiTest.GetConnection();
            chiNta = ChiNta2.CreateInstance(chiConn);
            var converter = new Nokia.Chi.Product.Nta2.Nokia.Nta2.IsiAdaptation.Converter.IsiConverter();

            converter.AddSubblockConverters(
                Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2SensorsConversions.INta2SensorsSubblockConverterConverters);
            converter.AddResponseConverters(
                Chi.Product.Nta2.Nokia.IsiAdaptation.Conversions.ChiNta2SensorsConversions.INta2SensorsResponseSubblocConverters);
            chiNta.Initialize(converter);
        }

        /// <summary>
        /// Starts the test.
        /// </summary>
        public void StartTest()
        {
            stateChanged = false;
            ThreadingWrapper.WorkCompleted += ThreadingWrapperWorkCompleted;
            ThreadingWrapper.StartReadOperation(MeasurementLoop);
            SendActionReport("ALSTest", ActionStatus.Succeeded, "ALS test started");
        }

        /// <summary>
        /// Stops the test.
        /// </summary>
        public void StopTest()
        {
            if (ThreadingWrapper.IsRunning)
            {
                ThreadingWrapper.StopCurrentOperation();
            }
        }

        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if disposing should be performed; <c>false</c> if it should be ignored.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                var disposableThreadingWrapper = ThreadingWrapper as IDisposable;
                if (disposableThreadingWrapper != null)
                {
                    disposableThreadingWrapper.Dispose();
                }

                Release();
            }
        }

        private void Release()
        {
            if (chiNta != null)
            {
                chiNta.Release();
                chiNta = null;
            }
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            stateChanged = true;
            if (ThreadingWrapper.IsRunning)
            {
                ThreadingWrapper.StopCurrentOperation();
            }

            // Report failed products
            ReportProductStateChanged(e);
        }

        private void MeasurementLoop(Func<bool> checkStopPending)
        {
            var failed = false;

            // Authentication, once, inside the loop's try so that a refusal is reported below
            var authenticator = new SuperdongleAuthenticator(papi);

            // Check if stop pending.
            while (!failed && !checkStopPending())
            {
                try
                {
                    if (authenticator != null)
                    {
                        authenticator.Authenticate(pelravikLabel.GetConnection());
                        authenticator = null;
                    }

                    // Read brightness from NTA M/M
                    var brightness = MeasureBrightness();
                    ReportBrightness(new BrightnessReadReportEventArgs
                    {
                        Brightness = brightness,
                        ReadResult = true,
                        FailureMessage = string.Empty
                    });
                }
                catch (InvalidOperationException ioe)
                {
                    // Stop loop if stop pending
                    if (!checkStopPending())
                    {
                        // Exception was expected and stop is not pending
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ioe.Message });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, ioe.Message);
                }
                catch (ChiDeviceException cde)
                {
                    // Stop loop if stop pending
                    if (!checkStopPending())
                    {
                        // Exception was expected and stop is not pending
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = cde.Message });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, cde.Message);
                }
                catch (TimeoutException te)
                {
                    // Stop loop if stop pending
                    if (!checkStopPending())
                    {
                        // Exception was expected and stop is not pending
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = te.Message });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, te.Message);
                }
                catch (InvalidDataException ide)
                {
                    // Stop loop if stop pending
                    if (!checkStopPending())
                    {
                        // Exception was expected and stop is not pending
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ide.Message });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, ide.Message);
                }
                catch (ArgumentOutOfRangeException aore)
                {
                    // Stop loop if stop pending
                    if (!checkStopPending())
                    {
                        // Exception was expected and stop is not pending
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = aore.Message });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, aore.Message);
                }
                catch (ChiDeviceAuthenticationException chiDeviceAuthenticationException)
                {
                    if (!checkStopPending())
                    {
                        failed = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = MessageLibrary.ErrorMessage(chiDeviceAuthenticationException) });
                    }

                    SendActionReport("ALSTest", ActionStatus.Failed, MessageLibrary.ErrorMessage(chiDeviceAuthenticationException));
                }
            }
        }

        private void ReportBrightness(BrightnessReadReportEventArgs brightnessReadReportEventArgs)
        {
            Utilities.InvokeEvent(BrightnessReadReport, this, brightnessReadReportEventArgs);
        }

        private void ReportProductStateChanged(ChiTestStateChangedEventArgs chiTestStateChangedEventArgs)
        {
            Utilities.InvokeEvent(ProductStateChanged, this, chiTestStateChangedEventArgs);
        }

        private long MeasureBrightness()
        {
            // Build the request to be sent to NTA M/M
            var requestSubBlock = new ALSUnitMeasurementRequest
                                      {
                                          Time = 700
                                      };

            var request = new BlockSequence();
            var requestItem = new BlockItem("brightnessMeasurement", requestSubBlock);
            request.Items.Add(requestItem);

            // Send request
            var response = chiNta.SendSequenceRequest(request, TimeSpan.FromSeconds(5));
            if (response.Status != DeviceResponseStatuses.Accepted)
            {
                throw new InvalidOperationException("Invalid sending response: " + response.Status);
            }

            // Wait for results
            response = chiNta.WaitForResults(TimeSpan.FromSeconds(5));
            if (response.Status != DeviceResponseStatuses.Success)
            {
                throw new InvalidOperationException("Invalid waiting response: " + response.Status);
            }

            // Check the response
            var measurementResponse = (ALSUnitMeasurementResponse)((BlockSequence)response).Items[0].SubBlock;

            // Return the brightness value as long
            return measurementResponse.UnitData;
        }

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            actionReporting.Send(new ActionReport(Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ThreadingWrapperWorkCompleted(object sender, EventArgs e)
        {
            ThreadingWrapper.WorkCompleted -= ThreadingWrapperWorkCompleted;
            Release();
            var completed = e as AsyncCompletedEventArgs;
            if (!stateChanged)
            {
                if (completed != null && completed.Error != null)
                {
                    // The read loop ended with an exception that none of its own handlers caught.
                    ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = completed.Error.Message });
                    SendActionReport("ALSTest", ActionStatus.Failed, completed.Error.Message);
                }

                SendActionReport("ALSTest", ActionStatus.Succeeded, "ALS test stopped");
                Utilities.InvokeEvent(TestStopped, this, EventArgs.Empty);
            }
        }
    }
}
