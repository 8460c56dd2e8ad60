using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Nta2;
using Nokia.CareSuite.PlugIns.ChiAccelerometerTest.Properties;

namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    /// <summary>
    /// Define a model for the test.
    /// </summary>
    public class ChiAccelerometerTestModel : IChiAccelerometerTestModel
    {
        #region "Private fields"

        private IChiTest chiTest;
        private IChiNta2 chiNta2;
        private IChiAccelerometerTestExecution execution;
        private AccelerometerWorker worker = null;
        #endregion

        #region "Events"
        /// <summary>
        /// Defines an event when errors are occured.
        /// </summary>
        public event EventHandler<ChiAccelerometerErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Defines an event when Chi test state is changed
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Defines an event when accelerometer coordinates are received.
        /// </summary>
        public event EventHandler<ChiAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor. Accepts other required objects via dependency injection.
        /// </summary>
        /// <param name="chiTest">Chi test</param>
        [CLSCompliant(false)]
        public ChiAccelerometerTestModel(IChiTest chiTest)
        {
            this.chiTest = chiTest;
        }
        #endregion

        #region "IChiAccelerometerTestModel methods"

        /// <summary>
        /// Performs tasks involved in the activation of a plug-in, but which would not be done on plug-in 
        /// construction.  Because the plug-in activation is independent of that of the Chi tests, this is 
        /// when the plug-in activates itself (as opposed to waiting to be activated by a Chi test).
        /// </summary>
        public void Activate()
        {
            // The handler is subscribed first and then called with the current state. This lets
            // the plug-in set itself up at once when the phone is already ready, instead of
            // waiting for the next change.
            chiTest.StateChanged += OnChiTestStateChanged;
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        /// <summary>
        /// Performs tasks involved in the deactivation of a plug-in, but which would not be done on plug-in
        /// destruction.
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing before stopping means a later state change cannot build a new worker
            // after deactivation.
            chiTest.StateChanged -= OnChiTestStateChanged;
            if (worker != null)
            {
                worker.StopAccelerometerReads();
            }
        }

        public void StartTest()
        {
            // The worker runs its own Start loop. StartAccelerometerReads ignores the call while
            // the loop is already flagged as running.
            if (worker != null)
            {
                worker.MethodToRun = worker.Start;
                worker.StartAccelerometerReads(worker);
            }
        }

        public void StopTest()
        {
            if (worker != null)
            {
                worker.StopAccelerometerReads();
            }
        }

        #endregion

        #region "IDisposable methods"

        /// <summary>
        /// This method is dispose method for <see cref="IDisposable"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method is dispose method.
        /// </summary>
        /// <param name="disposing">Indicates disposing state.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (chiNta2 != null)
                {
                    // chiNta2 is only assigned after a ready state has been seen, so a model that
                    // never became ready releases nothing.
                    chiNta2.Release();
                }
            }
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// This method is used to initialize the accelerometer.
        /// </summary>
        private void InitializeAccelerometer()
        {
            // Every ready state builds a new NTA2 instance, a new execution and a new worker.
            IChiConnection connection = chiTest.GetConnection();
            StopTest();
            if (chiNta2 != null)
            {
                chiNta2.Release();
            }
            chiNta2 = ChiNta2.CreateInstance(connection);
            chiNta2.Initialize();

            execution = new ChiAccelerometerTestExecution(chiNta2);
            
            worker = new AccelerometerWorker();
            // A new worker starts with its loop flag cleared, so reads only begin after StartTest
            // is called again.
            worker.AccelerometerStarted = false;
            worker.Execution = execution;
        }

        /// <summary>
        /// This method is called when the state of Chi test is changed
        /// and then used to check the device is connected or not.
        /// If it is connected then initialize the settings else ask for connection.
        /// </summary>
        private void OnChiTestStateChanged(Object sender, ChiTestStateChangedEventArgs e)
        {
            if (e.NewState.IsReady)
            {
                InitializeAccelerometer();
                // Handlers go on the worker that was just created. The worker raises these events
                // on its read thread, so subscribers of this model also receive them off the UI
                // thread.
                worker.AccelerometerCoordinatesReceived += OnAccelerometerCoordinatesReceived;
                worker.ErrorOccurred += OnErrorOccured;
            }
            else //device is not connected
            {
                // The disconnect is reported as an error before the state change is forwarded, so
                // listeners get the message first.
                ReportDeviceDisconnected();
                if (worker != null)
                {
                    // Detaching keeps events from the old worker from reaching this model.
                    worker.AccelerometerCoordinatesReceived -= OnAccelerometerCoordinatesReceived;
                    worker.ErrorOccurred -= OnErrorOccured;
                }
            }
           
            // The state change is forwarded for both ready and not-ready states, after the worker
            // has been set up or detached.
            if (ChiTestStateChanged != null)
            {
                ChiTestStateChanged(this, e);
            }
        }

        /// <summary>
        /// This method is called when Accelerometer Coordinates received event occured.
        /// </summary>
        private void OnAccelerometerCoordinatesReceived(Object sender,
            ChiAccelerometerCoordinatesReceivedEventArgs e)
        {
            if (AccelerometerCoordinatesReceived != null)
            {
                AccelerometerCoordinatesReceived(this, e);
            }
        }

        /// <summary>
        /// This method is called accelerometer error occured event.
        /// </summary>
        private void OnErrorOccured(Object sender, ChiAccelerometerErrorEventArgs e)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, e);
            }
        }

        /// <summary>
        /// Raises ErrorOccured event when phone is disconnected.
        /// </summary>
        private void ReportDeviceDisconnected()
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this,
                    new ChiAccelerometerErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }

        #endregion
    }
}
