/*
 * Ties the device's connection state to the test. While active, it watches IBraretixIsi state
 * changes and builds a fresh execution and worker whenever the product is both ready and
 * connected. It forwards the worker's result and error events to its own subscribers with itself
 * as sender. Activate must come first: it subscribes and immediately replays the current state, so
 * a device that is already ready gets a worker at once. Until some state change finds the device
 * ready, execution and worker stay null, so StartTest and ReadSensorId cannot run before that.
 */
using System;
using Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class BraretixAmbientLightSensorTestModel : IBraretixIsiAmbientLightSensorTestModel, IActivatable
    {
        private IBraretixIsi braretix;

        private BraretixAmbientLightSensorTestExecution execution;
        private BraretixAmbientLightSensorTestWorker worker;

        public BraretixAmbientLightSensorTestModel(IBraretixIsi braretix)
        {
            this.braretix = braretix;
        }
        
        public event EventHandler<BraretixAmbientLightSensorTestErrorEventArgs> ErrorOccured;
        public event EventHandler<BraretixIsiStateChangedEventArgs> BraretixIsiStateChanged;
        public event EventHandler<BraretixAmbientLightSensorTestEventArgs> BraretixAmbientLightSensorTestEvent;

        public void Activate()
        {
            braretix.StateChanged += OnBraretixIsiStateChanged;
            // The replayed event has a null first argument and builds the new state from the
            // current connection id and the connected and ready flags.
            OnBraretixIsiStateChanged(this, new BraretixIsiStateChangedEventArgs(null, new BraretixIsiState(braretix.ConnectionId, braretix.IsProductConnected, braretix.IsReady)));
        }

        public void Deactivate()
        {
            braretix.StateChanged -= OnBraretixIsiStateChanged;
            Release();
        }

        public void Release()
        {
        }

        /// <summary>
        /// Uses the worker from the latest ready state, which reports back through the events
        /// subscribed in OnBraretixIsiStateChanged.
        /// </summary>
        public void StartTest()
        {
            worker.MethodToRun = worker.Start;
            worker.StartTest();
        }

        public String ReadSensorId()
        {
            return execution.ReadSensorId();
        }

        private void InitializeTest()
        {
            execution = new BraretixAmbientLightSensorTestExecution(braretix);
            worker = new BraretixAmbientLightSensorTestWorker();
            worker.Execution = execution;
        }

        /// <summary>
        /// Runs on every state change while active, and once directly from Activate.
        /// </summary>
        private void OnBraretixIsiStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            Release();

            // Both flags must be true. Each such change replaces execution and worker with new
            // instances and subscribes to the new worker.
            if (e.NewState.IsReady && e.NewState.IsProductConnected)
            {
                InitializeTest();
                worker.BraretixAmbientLightSensorTestEvent += OnAmbientLightSensorTestEvent;
                worker.ErrorOccurred += OnErrorOccured;
            }
            else
            {
                // Any other state, including connected but not ready, raises the disconnected
                // error before subscribers see the state change itself. It also unsubscribes from
                // the current worker if one exists.
                ReportDeviceDisconnected();
                if (worker != null)
                {
                    worker.BraretixAmbientLightSensorTestEvent -= OnAmbientLightSensorTestEvent;
                    worker.ErrorOccurred -= OnErrorOccured;
                }
            }

            // Subscribers are notified only after the worker has been rebuilt or detached, so a
            // handler that calls ReadSensorId sees the new execution.
            if (BraretixIsiStateChanged != null)
            {
                BraretixIsiStateChanged(this, e);
            }
        }

        private void OnAmbientLightSensorTestEvent(object sender, BraretixAmbientLightSensorTestEventArgs e)
        {
            if (BraretixAmbientLightSensorTestEvent != null)
            {
                BraretixAmbientLightSensorTestEvent(this, e);
            }            
        }

        private void OnErrorOccured(object sender, BraretixAmbientLightSensorTestErrorEventArgs e)
        {
            if (ErrorOccured != null)
                ErrorOccured(this, e);
        }

        private void ReportDeviceDisconnected()
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, new BraretixAmbientLightSensorTestErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }
    }
}
