/*
 * Runs the phone's loudspeaker self-calibration over a chi connection and reports every outcome
 * only through events. Activate subscribes to the chi test's state changes and at once replays the
 * current state, so listeners learn immediately whether the phone is ready; Deactivate
 * unsubscribes. Calibrate is synchronous: it opens a user interface on the current connection and
 * sends the result code or caught exception to CalibrationFinished or ErrorOccured. It releases
 * the interface in a finally block. Handlers run on whichever thread called Calibrate or raised
 * StateChanged.
 */
using System;
using System.Threading;
using Nokia.CareSuite.PlugIns.ChiIhfCalibration.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    public class ChiIhfCalibrationModel : IChiIhfCalibrationModel, IActivatable, IDisposable
    {
        #region Constructors

        [CLSCompliant(false)]        
        public ChiIhfCalibrationModel(IChiTest chiTest)
        {
            // A null chi test is rejected here, so every later member can use the field without
            // checking it.
            if ( chiTest == null )
                throw new ArgumentNullException( "chiTest" );

            this.chiTest = chiTest;
        }
        #endregion


        #region IChiIhfCalibrationModel Members

        public event EventHandler<ChiIhfCalibrationStatusEventArgs> CalibrationFinished;
        public event EventHandler<ChiIhfCalibrationErrorEventArgs> ErrorOccured;
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        public void Activate()
        {
            chiTest.StateChanged += OnChiTestStateChanged;
            // The old state is null because no earlier state is known. If the phone is not ready
            // now, this call also raises the disconnect error before any calibration is tried.
            OnChiTestStateChanged( this, new ChiTestStateChangedEventArgs( null, new ChiTestState( chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady ) ) );
        }

        public void Deactivate()
        {
            chiTest.StateChanged -= OnChiTestStateChanged;
        }

        public void Calibrate()
        {
            IChiConnection connection = chiTest.GetConnection();
            IChiUserInterface chiInterface = ChiUserInterface.CreateInstance(connection);
            
            try
            {
                chiInterface.Initialize();
                // A result of 0 sends the success message and 67 sends the not-ready message, both
                // through CalibrationFinished; any other code goes to ErrorOccured.
                int result = chiInterface.AudioTestIhfSelfCalibrate();
                if (result == 0)
                {
                    SendCalibrationFinished(Resources.CalibrationFinishedOk);
                }
                else if (result ==67)
                {
                    SendCalibrationFinished(Resources.CalibrationFinishedNotReady);
                }
                else
                {
                    SendErrorMessage("Calibration failed.");
                }
            }
            catch (InvalidOperationException)
            {
                SendErrorMessage("Chi interface not initialized");
            }
            catch (ChiDeviceException)
            {
                SendErrorMessage("Operation not supported by the device.");
            }
            catch(ChiDeviceAuthenticationException)
            {
                SendErrorMessage("Authentication error");
            }
            catch(TimeoutException)
            {
                SendErrorMessage("Timeout occured.");
            }
            finally
            {
                // Runs after a returned result and after each caught exception; exceptions of
                // other types still leave Calibrate once this has run.
                chiInterface.Release();
            }
        }

    
        #endregion

        #region Methods

        #region Private methods

        #region Event reporting

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // Any not-ready state, not only a lost connection, produces the disconnect error, and
            // it is raised before the state event is forwarded.
            if (!e.NewState.IsReady)
            {
                ReportDeviceDisconnected();
            }
            if (ChiTestStateChanged != null)
            {
                ChiTestStateChanged(this, e);
            }
        }

        private void SendErrorMessage(string errorMessage)
        {
            // The null check skips the message when nobody is subscribed; handlers run
            // synchronously on the caller's thread.
            if (ErrorOccured != null)
            {
                var evArgs = new ChiIhfCalibrationErrorEventArgs(errorMessage);
                ErrorOccured(this, evArgs);
            }
        }

        private void SendCalibrationFinished(string message)
        {
            if (CalibrationFinished != null)
            {
                var evArgs = new ChiIhfCalibrationStatusEventArgs(message);
                CalibrationFinished(this, evArgs);
            }
        }

        private void ReportDeviceDisconnected()
        {
            if ( ErrorOccured != null )
            {
                ErrorOccured(this, new ChiIhfCalibrationErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }
        #endregion
        #endregion

        #region IDisposable implementation

        public void Dispose()
        {

            // Follows the standard dispose pattern: cleanup belongs in the overridable
            // Dispose(bool), and afterwards no finalizer run is needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion
        #endregion

        #region Fields
        private IChiTest chiTest;
        #endregion
    }
}
