using System;
using System.Linq;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    /// <summary>
    /// A model class that presents the test execution and results of the Quattro Proximity Sensor Test
    /// </summary>
    public class QuattroProximitySensorTestModel : IQuattroProximitySensorTestModel
    {
        #region Member Variables

        IChiTest chiTest;
        QuattroProximitySensorTestExecution execution;
        QuattroProximitySensorTestWorker worker;

        #endregion

        #region Constructors

        public QuattroProximitySensorTestModel(IChiTest chiTest)
        {
            this.chiTest = chiTest;
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is used to notify errors that shall be informed to the user
        /// </summary>
        public event EventHandler<QuattroProximitySensorTestErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// This event is used to notify that the Chi State has changed
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// This event is used to notify that the test is finished
        /// </summary>
        public event EventHandler<QuattroProximitySensorTestEventArgs> QuattroProximitySensorTestEvent;

        #endregion

        #region IActivatable Members

        public void Activate()
        {
            // Subscribe before pushing the current state so that a change happening in between is
            // not missed.
            chiTest.StateChanged += OnChiTestStateChanged;

            // Replays the present connection state through the normal handler, so the model and
            // presenter start in step with the device without waiting for the next change.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(
                    null,
                    new ChiTestState(
                        chiTest.ConnectionId,
                        chiTest.IsProductConnected,
                        chiTest.IsReady)));
        }

        public void Deactivate()
        {
            // Unsubscribe first so that a late state change cannot create a new worker after this
            // one is stopped.
            chiTest.StateChanged -= OnChiTestStateChanged;

            if (worker != null)
            {
                worker.StopTest();
            }

            Release();
        }

        #endregion

        #region IModel Members

        public void Release()
        {
        }

        #endregion

        #region IQuattroProximitySensorTestModel Members

        /// <summary>
        /// Starts the test
        /// </summary>
        public void StartTest()
        {
            // Worker is only created once the device reports ready, so calling this before then
            // reports the product as disconnected, which puts the controls back.
            if (worker == null)
            {
                ReportDeviceDisconnected();
                return;
            }

            worker.MethodToRun = worker.Start;

            worker.StartTest();
        }

        /// <summary>
        /// Stops the test
        /// </summary>
        public void StopTest()
        {
            if (worker != null)
            {
                worker.StopTest();
            }
        }

        #endregion

        #region Event handlers

        void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            Release();

            // Each ready state builds a new execution and worker; the old worker is stopped and
            // detached first.
            if (e.NewState.IsReady)
            {
                if (worker != null)
                {
                    worker.StopTest();
                    worker.QuattroProximitySensorTestEvent -= OnProximitySensorTestEvent;
                    worker.ErrorOccurred -= OnErrorOccured;
                }

                InitializeTest();
                worker.QuattroProximitySensorTestEvent += OnProximitySensorTestEvent;
                worker.ErrorOccurred += OnErrorOccured;
            }
            else
            {
                // Losing readiness is reported to the user as an error, and the presenter then
                // shows a warning and disables the controls.
                ReportDeviceDisconnected();

                // detach from the worker's events when the device goes off
                if (worker != null)
                {
                    // Detaching means a run still in progress on the old worker can no longer
                    // report results or errors.
                    worker.QuattroProximitySensorTestEvent -= OnProximitySensorTestEvent;
                    worker.ErrorOccurred -= OnErrorOccured;
                    
                }
            }

            #region Notify

            // Forward the same args after the model has updated its own state, so the presenter
            // sees a worker that is already rebuilt.
            if (ChiTestStateChanged != null)
            {
                ChiTestStateChanged(this, e);
            }

            #endregion
        }

        void OnProximitySensorTestEvent(object sender, QuattroProximitySensorTestEventArgs e)
        {
            if (QuattroProximitySensorTestEvent != null)
            {
                QuattroProximitySensorTestEvent(this, e);
            }
        }

        #endregion

        #region Event utilities
        /// <summary>
        /// Creates the test execution and the worker that runs it
        /// </summary>
        private void InitializeTest()
        {
            execution = new QuattroProximitySensorTestExecution(chiTest);

            // TestStarted is reset to false so the new worker begins in the idle state.
            worker = new QuattroProximitySensorTestWorker();
            worker.TestStarted = false;
            worker.Execution = execution;

        }

        /// <summary>
        /// Notifies that the device is not connected
        /// </summary>
        void ReportDeviceDisconnected()
        {
            if (ErrorOccurred != null)
            {
                ErrorOccurred(this, new QuattroProximitySensorTestErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }

        /// <summary>
        /// Passes on the errors reported by the worker
        /// </summary>
        void OnErrorOccured(object sender, QuattroProximitySensorTestErrorEventArgs e)
        {
            if (ErrorOccurred != null)
            {
                ErrorOccurred(this, e);
            }
        }

        #endregion
    }
}
