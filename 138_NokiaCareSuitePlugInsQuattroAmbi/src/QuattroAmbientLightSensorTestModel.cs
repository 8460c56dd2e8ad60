/*
 * Runs a continuous ambient-light sensor read on a worker supplied by IThreadingWrapper, raising
 * BrightnessReadReport for each reading, TestStopped when a run ends normally, and
 * ProductStateChanged whenever the connection state changes. Initialize must run before StartTest,
 * and again before every later run, because the loop reads through chiSensors and the completion
 * handler releases it. A product state change sets stateChanged and stops any running loop, so the
 * completion handler releases the sensors without reporting a stop.
 */
using System;
using System.ComponentModel;
using System.IO;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Chi.Product.Sensors;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public class QuattroAmbientLightSensorTestModel : IQuattroAmbientLightSensorTestModel, IDisposable
    {
        private const string TestLabelText = "ALSTest";
        /// <summary>
        /// Cleared by StartTest and set by every product state change; when true at work
        /// completion, the stopped report and TestStopped are skipped.
        /// </summary>
        private bool stateChanged;
        private IChiTest chiTest;
        /// <summary>
        /// Null until Initialize creates it and again after Release, so MeasurementLoop depends on
        /// Initialize having run since the last release.
        /// </summary>
        private IChiSensors chiSensors = null;
        private IActionReporting actionReporting;

        public event EventHandler<BrightnessReadReportEventArgs> BrightnessReadReport;

        public event EventHandler<EventArgs> TestStopped;

        public event EventHandler<ChiTestStateChangedEventArgs> ProductStateChanged;

        public IThreadingWrapper ThreadingWrapper { get; set; }

        public QuattroAmbientLightSensorTestModel(IChiTest test, IThreadingWrapper threadingWrapper, IActionReporting reporting)
        {
            chiTest = test;
            ThreadingWrapper = threadingWrapper;
            actionReporting = reporting;
        }

        public void Activate()
        {
            // Pushes the present connection state to listeners once before subscribing, so they
            // start in sync without waiting for a change.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
            chiTest.StateChanged += OnChiTestStateChanged;
        }

        public void Deactivate()
        {
            chiTest.StateChanged -= OnChiTestStateChanged;

            // Runs the state handler one last time after unsubscribing; besides reporting the
            // state, this sets stateChanged and stops a running loop, so that loop's completion
            // only releases the sensors.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
            // While a run is still ending, ThreadingWrapperWorkCompleted releases the sensors.
            if (ThreadingWrapper.IsRunning == false)
            {
                Release();
            }
        }

        public void Initialize()
        {
            // The sensor object is bound to the connection current at this call.
            chiSensors = ChiSensors.CreateInstance(chiTest.GetConnection());
            chiSensors.Initialize();
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            stateChanged = true;
            // stateChanged is set before the stop so the completion handler, which runs
            // afterwards, sees it and suppresses the stop report.
            if (ThreadingWrapper.IsRunning)
            {
                ThreadingWrapper.StopCurrentOperation();
            }

            ReportProductStateChanged(e);
        }

        public void StartTest()
        {
            stateChanged = false;
            // Subscribed per run and removed inside ThreadingWrapperWorkCompleted, so each started
            // run gets one completion callback.
            ThreadingWrapper.WorkCompleted += ThreadingWrapperWorkCompleted;
            ThreadingWrapper.StartReadOperation(MeasurementLoop);
            SendActionReport(TestLabelText, ActionStatus.Information, "ALS test started");
        }

        public void StopTest()
        {
            if (ThreadingWrapper.IsRunning)
            {
                ThreadingWrapper.StopCurrentOperation();
            }
        }

        private void Release()
        {
            // The null check lets Deactivate, work completion and Dispose all call this without
            // releasing twice.
            if (chiSensors != null)
            {
                chiSensors.Release();
                chiSensors = null;
            }
        }

        /// <summary>
        /// Loops until a stop is requested or a read fails. A status of 0 yields a report with the
        /// sensor value. Any other status, or one of the four caught exceptions, ends the loop with
        /// a long.MinValue failure report. When a stop is already pending, exceptions are not
        /// reported to listeners; the pending stop ends the loop on the next check.
        /// </summary>
        private void MeasurementLoop(Func<bool> checkStopPending)
        {
            var stopped = false;

            while ((stopped == false) && (checkStopPending() == false))
            {
                try
                {
                    var value = chiSensors.AlsValueRead();
                    if (value.ValueReadStatus == 0)
                    {
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = value.SensorValue, ReadResult = true, FailureMessage = String.Empty });
                    }
                    else
                    {
                        stopped = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = "Couldn't read sensor value." });
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // The failure is shown only if no stop was requested, but the Failed action
                    // report is sent either way.
                    if (checkStopPending() == false)
                    {
                        stopped = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ex.Message });
                    }
                    SendActionReport(TestLabelText, ActionStatus.Failed, ex.Message);
                }
                catch (TimeoutException ex)
                {
                    if (checkStopPending() == false)
                    {
                        stopped = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ex.Message });
                    }
                    SendActionReport(TestLabelText, ActionStatus.Failed, ex.Message);
                }
                catch (InvalidDataException ex)
                {
                    if (checkStopPending() == false)
                    {
                        stopped = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ex.Message });
                    }
                    SendActionReport(TestLabelText, ActionStatus.Failed, ex.Message);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    if (checkStopPending() == false)
                    {
                        stopped = true;
                        ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = ex.Message });
                    }
                    SendActionReport(TestLabelText, ActionStatus.Failed, ex.Message);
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

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            actionReporting.Send(new ActionReport(Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest.Properties.Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void ThreadingWrapperWorkCompleted(object sender, EventArgs e)
        {
            ThreadingWrapper.WorkCompleted -= ThreadingWrapperWorkCompleted;
            Release();
            // Null when the wrapper completes with plain EventArgs; then only the stop report and
            // TestStopped follow.
            var completed = e as AsyncCompletedEventArgs;
            if (stateChanged == false)
            {
                if (completed != null && completed.Error != null)
                {
                    // The read loop ended with an exception that none of its own handlers caught.
                    ReportBrightness(new BrightnessReadReportEventArgs { Brightness = long.MinValue, ReadResult = false, FailureMessage = completed.Error.Message });
                    SendActionReport(TestLabelText, ActionStatus.Failed, completed.Error.Message);
                }

                SendActionReport(TestLabelText, ActionStatus.Information, "ALS test stopped");
                Utilities.InvokeEvent(TestStopped, this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does work: it disposes the wrapper if it is disposable and then
        /// releases the sensors.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                var disposable = ThreadingWrapper as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                Release();
            }
        }
    }
}
