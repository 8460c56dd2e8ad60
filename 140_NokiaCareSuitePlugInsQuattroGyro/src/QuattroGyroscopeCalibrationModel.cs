/*
 * Connects a calibration view to the device: it follows connection state to enable or disable the
 * view's controls, and on request runs authentication then calibration as a job queued through
 * ThreadingWrapper, passing step text, results or an error message back to the view. Activate
 * subscribes to state changes and applies the current state at once; Deactivate unsubscribes. The
 * calibrationStarted flag keeps a second job from being queued while one is pending.
 */
using System;
using System.IO;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Connectivity;
using Nokia.Fuse;
using System.Diagnostics.CodeAnalysis;
namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration
{
    public class QuattroGyroscopeCalibrationModel
    {
        IChiTest chiTest;
        IPapi papi;
        IPelravikLabel pelravikLabel;
        IQuattroGyroscopeCalibrationView view;
        /// <summary>
        /// Set only by StartCalibration; cleared after an authentication failure, after every
        /// calibration attempt, and whenever a state change reports ready.
        /// </summary>
        bool calibrationStarted;

        [CLSCompliant(false)]
        public QuattroGyroscopeCalibrationModel(
            IPelravikLabel pelravikLabel,
            IPapi papi,
            IChiTest chiTest,
            IQuattroGyroscopeCalibrationView calibrationView)
        {
            if (pelravikLabel == null)
            {
                throw new ArgumentNullException("pelravikLabel");
            }
            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }
            if (chiTest == null)
            {
                throw new ArgumentNullException("chiTest");
            }
            if (calibrationView == null)
            {
                throw new ArgumentNullException("calibrationView");
            }
            this.pelravikLabel = pelravikLabel;
            this.papi = papi;
            this.chiTest = chiTest;
            this.view = calibrationView;
        }

        public void StartCalibration()
        {
            if (calibrationStarted)
            {
                return;
            }
            calibrationStarted = true;
            new ThreadingWrapper().QueueAsyncJob(AuthenticateAndCalibrate);
        }
        public void Activate()
        {
            chiTest.StateChanged += OnChiTestStateChanged;
            // Passes the current state through the same handler so the view matches the device at
            // once; the old state is null, which the handler never reads.
            OnChiTestStateChanged(this,
                new ChiTestStateChangedEventArgs(
                    null,   // Old state undefined 
                    new ChiTestState(
                        chiTest.ConnectionId,
                        chiTest.IsProductConnected,
                        chiTest.IsReady)));
        }

        public void Deactivate()
        {
            chiTest.StateChanged -= OnChiTestStateChanged;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        private void AuthenticateAndCalibrate(object state)
        {
            QuattroGyroscopeCalibrationExecution calibrationExecution = new QuattroGyroscopeCalibrationExecution(chiTest);
            GyroscopeCalibrationData calibrationData = new GyroscopeCalibrationData();
            calibrationExecution.NewStepStarted += (sender, args) => { view.SetStepDescription(args.Message); };

            try
            {
                AuthenticateDevice();
            }
            catch (Exception e)
            {
                // This failure happens outside the calibration try/finally below, so the flag is
                // cleared here to allow another start.
                calibrationStarted = false;
                OnErrorOccured("Authentication failed: " + e.Message);
                return;
            }

            // Timeouts, unrecognised data and messaging errors get fixed texts;
            // InvalidOperationException, which Calibrate throws on bad status, shows its own
            // message.
            try
            {
                calibrationData = calibrationExecution.Calibrate();
            }
            catch (TimeoutException)
            {
                OnErrorOccured("Phone is not responding. Check the connection and try again.");
                return;
            }
            catch (InvalidDataException)
            {
                OnErrorOccured("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return;
            }
            catch (InvalidOperationException e)
            {
                OnErrorOccured(e.Message);
                return;
            }
            catch (MessagingException)
            {
                OnErrorOccured("Phone is not responding. Messaging exception.");
                return;
            }
            catch (ChiDeviceAuthenticationException e)
            {
                OnErrorOccured(e.Message);
                return;
            }
            catch (ChiDeviceException e)
            {
                OnErrorOccured("Invalid response from device! " + e.Message);
                return;
            }
            catch (Exception e)
            {
                OnErrorOccured(e.Message);
                return;
            }
            finally
            {
                // Runs on success and after every caught failure, so a new run can start once this
                // attempt ends.
                calibrationStarted = false;
            }
            // Reached only when Calibrate returned, since every catch returns first.
            OnCalibrationFinished(calibrationData);
        }

        private void AuthenticateDevice()
        {
            SuperdongleAuthenticator authenticator = new SuperdongleAuthenticator(papi);
            authenticator.Authenticate(pelravikLabel.GetConnection());
        }

        /// <summary>
        /// The two flags are handled independently: ready clears the run flag, while connection
        /// decides whether controls are enabled and old results and warnings are cleared.
        /// </summary>
        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            ChiTestState newState = e.NewState;
            if (newState.IsReady)
            {
                calibrationStarted = false;
            }

            if (newState.IsProductConnected)
            {
                view.ClearResults();
                view.EnableControls();
                view.SetWarningVisible(false);
            }
            else
            {
                view.DisableControls();
            }
        }

        /// <summary>
        /// Shows the warning and message, then enables controls so the user can retry.
        /// </summary>
        private void OnErrorOccured(string message)
        {
            view.SetWarningVisible(true);
            view.SetErrorMessage(message);
            view.EnableControls();
        }

        /// <summary>
        /// Results are handed to the view and controls enabled, as on the error path.
        /// </summary>
        private void OnCalibrationFinished(GyroscopeCalibrationData calibrationData)
        {
            view.SetResults(calibrationData);
            view.EnableControls();
        }
    }
}
