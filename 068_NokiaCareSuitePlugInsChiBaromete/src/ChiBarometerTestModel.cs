/*
 * Runs the barometer test according to the connection's readiness. Activate subscribes to
 * StateChanged and replays the current state. Each state change releases the existing Barometer
 * and builds a new one only when the new state is ready, then raises PlugInStarted; otherwise it
 * raises PlugInStopped. ReadBarometerTestResult reads a pressure value, checks it against a fixed
 * range, sends an action report and returns a pass or fail string. Failures reach the presenter
 * through ErrorOccurred.
 */
using System;
using Nokia.Chi.Connectivity;
using Nokia.CareSuite.PlugIns.ChiBarometerTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public class ChiBarometerTestModel : IChiBarometerTestModel
    {
        /// <summary>
        /// Both bounds are inclusive: 50000 and 110000 pass, 49999 fails, and so does the 0 that a
        /// failed or impossible read produces.
        /// </summary>
        private const Int32 LowestPressureBound = 50000;
        private const Int32 HighestPressureBound = 110000;
        private readonly IChiTest chi;
        private readonly IActionReporting actionReporting;
        /// <summary>
        /// Null whenever the device is not ready, its construction failed, or the model was
        /// deactivated; it is replaced on every state change.
        /// </summary>
        private Barometer barometer;
        /// <summary>
        /// Backing delegates for the explicit event accessors. They are raised through
        /// Utilities.RaiseEvent, which skips them while they have no subscribers.
        /// </summary>
        private EventHandler<EventArgs> plugInStarted;
        private EventHandler<ErrorEventArgs> plugInStopped;
        private EventHandler<ErrorEventArgs> errorOccurred;
        [CLSCompliant(false)]
        public ChiBarometerTestModel(IChiTest chi, IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chi = chi;
            this.actionReporting = actionReporting;
        }
        public event EventHandler<EventArgs> PlugInStarted
        {
            add { plugInStarted += value; }
            remove { plugInStarted -= value; }
        }
        public event EventHandler<ErrorEventArgs> PlugInStopped
        {
            add { plugInStopped += value; }
            remove { plugInStopped -= value; }
        }
        public event EventHandler<ErrorEventArgs> ErrorOccurred
        {
            add { errorOccurred += value; }
            remove { errorOccurred -= value; }
        }
        /// <summary>
        /// Passing the current state as both old and new makes the handler set up or tear down the
        /// barometer right away, without waiting for a real change.
        /// </summary>
        public void Activate()
        {
            var state = chi.GetState();
            var changedEventArgs = new ChiTestStateChangedEventArgs(state, state);
            chi.StateChanged += HandleChiStateChanged;
            HandleChiStateChanged(chi, changedEventArgs);
        }
        public void Deactivate()
        {
            // Unsubscribing before the release stops a later state change from recreating the
            // barometer after deactivation.
            chi.StateChanged -= HandleChiStateChanged;
            ClearAndReportDeviceDisconnected();
        }
        public string ReadBarometerTestResult()
        {
            var pressure = 0;
            try
            {
                // With no barometer the pressure stays 0, which falls below LowestPressureBound,
                // so the test reports a failure.
                pressure = barometer != null ? barometer.ReadBarometerCompensatedPressure() : 0;
            }
            catch (ChiDeviceException exception)
            {
                ReportOperationFailed(exception, "Barometer test is not supported. Please update device firmware and try again.");
            }
            
            var result = Resources.TestFailed;
            if (pressure >= LowestPressureBound && pressure <= HighestPressureBound)
            {
                result = Resources.TestPassed;
                SendActionReport(Resources.ChiBarometerValue, ActionStatus.Succeeded, Resources.ReadingSucceded);
            }
            else
            {
                SendActionReport(Resources.ChiBarometerValue, ActionStatus.Failed, Resources.ReadingFailed);
            }

            return result;
        }

        /// <summary>
        /// The old barometer is released first, so at most one instance holds the sensors at a
        /// time. If construction fails on a ready state, barometer stays null, a failed action
        /// report is sent, ErrorOccurred is raised and PlugInStarted is not. A null or non-ready
        /// state falls through to ClearAndReportDeviceDisconnected.
        /// </summary>
        private void HandleChiStateChanged(
            object sender, ChiTestStateChangedEventArgs args)
        {
            if (barometer != null)
            {
                barometer.Release();
                barometer = null;
            }

            if (args.NewState != null && args.NewState.IsReady)
            {
                try
                {
                    barometer = new Barometer(chi);
                }
                catch (InvalidOperationException exception)
                {
                    SendActionReport(Resources.Feature_DisplayName,
                        ActionStatus.Failed, Resources.ChangeProductModeMessage);

                    ReportOperationFailed(exception);
                    return;
                }

                SendActionReport(Resources.Feature_DisplayName,
                    ActionStatus.Succeeded, Resources.TestStartedMessage);

                Utilities.RaiseEvent(plugInStarted, this, EventArgs.Empty);
                return;
            }

            ClearAndReportDeviceDisconnected();
        }

        private void ReportOperationFailed(Exception exception)
        {
            Utilities.RaiseEvent(
                errorOccurred,
                this,
                new ErrorEventArgs(Resources.TestFailedMessage, exception));
        }

        private void ReportOperationFailed(Exception exception, String message)
        {
            Utilities.RaiseEvent(
                errorOccurred,
                this,
                new ErrorEventArgs(message, exception));
        }

        /// <summary>
        /// Works whether or not a barometer exists; in either case it raises PlugInStopped with the
        /// disconnected message and no exception.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
            if (barometer != null)
            {
                barometer.Release();
                barometer = null;
            }

            Utilities.RaiseEvent(
                plugInStopped,
                this,
                new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Every report is filed under the same feature name; only the action, status and message
        /// vary.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            var report = new ActionReport(Resources.FeatureNameForActionReporting, action, status, message);
            actionReporting.Send(report);
        }
    }
}
