/*
 * Keeps the plug-in's device access in step with the CHI test connection and starts calibration or
 * measurement work on background threads. Activate subscribes to chiTest.StateChanged and replays
 * the current state at once. Every state change releases the current chiNta2 and, when the new
 * state is ready, creates and initializes a fresh one from the test's connection. Calibrate and
 * Measure each build a new execution and worker around the current chiNta2 and start it. Worker
 * results and errors are raised again from this model with the model as sender, still on the
 * worker's thread.
 */
namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ProductAdaptation;
    using System.Threading;
    using global::Nokia.Chi;
    using global::Nokia.Chi.Connectivity;
    using global::Nokia.Chi.Product.Nta2;

    /// <summary>
    /// Provides edit and read access to sensor data.
    /// </summary>
    public class ChiProximitySensorCalibrationModel : IChiProximitySensorCalibrationModel
    {
        private IChiTest chiTest;
        /// <summary>
        /// Null until a state change reports ready, and set back to null on each Release. Calibrate
        /// and Measure hand over whatever value it holds at call time.
        /// </summary>
        private IChiNta2 chiNta2;
        private IPapi papi;
        private IPelravikLabel pelravikLabel;

        /// <summary>
        /// The state of CHI test has changed.
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Occurs when calibration finishes.
        /// </summary>
        public event EventHandler<ChiProximityCalibrationEventArgs> CalibrationFinished;

        /// <summary>
        /// Occurs when an error occurs.
        /// </summary>
        public event EventHandler<ChiProximityCalibrationErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when measurement finishes.
        /// </summary>
        public event EventHandler<ChiProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiProximitySensorCalibrationModel"/> class.
        /// </summary>
        /// <param name="chiTest">Main CHI class.</param>
        /// <param name="papi">The papi.</param>
        /// <param name="pelravikLabel">The Pelravik label.</param>
        [System.CLSCompliant(false)]
        public ChiProximitySensorCalibrationModel(IChiTest chiTest, IPapi papi, IPelravikLabel pelravikLabel)
        {
            this.chiTest = chiTest;
            this.papi = papi;
            this.pelravikLabel = pelravikLabel;
        }

        /// <summary>
        /// Activates this model.
        /// </summary>
        public void Activate()
        {
            this.chiTest.StateChanged += this.OnChiTestStateChanged;
            // Calls the handler once by hand, with a null previous state and the current
            // connection id, connected flag and ready flag. The model therefore builds chiNta2 and
            // informs subscribers without waiting for the next real state change.
            this.OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(this.chiTest.ConnectionId, this.chiTest.IsProductConnected, this.chiTest.IsReady)));
        }

        /// <summary>
        /// Deactivates this model.
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing before Release means no later state change can create a new chiNta2
            // through this handler after Release has cleared it.
            this.chiTest.StateChanged -= this.OnChiTestStateChanged;
            this.Release();
        }

        /// <summary>
        /// Calibrates the sensor.
        /// </summary>
        public void Calibrate()
        {
            // Each call gets its own execution and worker, so no worker is reused; only
            // calibration results and errors are forwarded from this worker.
            ChiProximitySensorCalibrationExecution execution = new ChiProximitySensorCalibrationExecution(this.chiNta2, this.papi, this.pelravikLabel);
            ChiProximitySensorCalibrationWorker worker = new ChiProximitySensorCalibrationWorker();

            worker.CalibrationFinished += new EventHandler<ChiProximityCalibrationEventArgs>(this.OnCalibrationFinished);
            worker.ErrorOccured += new EventHandler<ChiProximityCalibrationErrorEventArgs>(this.OnErrorOccured);

            worker.Execution = execution;
            // MethodToRun picks which worker method the new thread runs, and it must be set before
            // Start.
            worker.MethodToRun = new ThreadStart(worker.Calibrate);
            worker.Start();
        }

        /// <summary>
        /// Measures the crosstalk
        /// </summary>
        public void Measure()
        {
            ChiProximitySensorCalibrationExecution execution = new ChiProximitySensorCalibrationExecution(this.chiNta2, this.papi, this.pelravikLabel);
            ChiProximitySensorCalibrationWorker worker = new ChiProximitySensorCalibrationWorker();

            // Measurement errors go through the same handler and event as calibration errors, so
            // ErrorOccured subscribers cannot tell the two apart by event type.
            worker.MeasurementFinished += new EventHandler<ChiProximityMeasurementEventArgs>(this.OnMeasurementFinished);
            worker.ErrorOccured += new EventHandler<ChiProximityCalibrationErrorEventArgs>(this.OnErrorOccured);

            worker.Execution = execution;
            worker.MethodToRun = new ThreadStart(worker.Measure);
            worker.Start();
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // Release runs on every change, ready or not, so no chiNta2 instance carries over from
            // one connection state to the next.
            this.Release();

            if (e.NewState.IsReady)
            {
                this.InitializeCharging();
            }

            // The handler is copied to a local, so an unsubscribe on another thread between the
            // null check and the call cannot leave it null.
            EventHandler<ChiTestStateChangedEventArgs> handler = this.ChiTestStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// This handler and the two finished handlers below are called from the worker's background
        /// thread, not the thread that called Calibrate or Measure.
        /// </summary>
        private void OnErrorOccured(object sender, ChiProximityCalibrationErrorEventArgs e)
        {
            EventHandler<ChiProximityCalibrationErrorEventArgs> handler = this.ErrorOccured;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnCalibrationFinished(object sender, ChiProximityCalibrationEventArgs e)
        {
            EventHandler<ChiProximityCalibrationEventArgs> handler = this.CalibrationFinished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnMeasurementFinished(object sender, ChiProximityMeasurementEventArgs e)
        {
            EventHandler<ChiProximityMeasurementEventArgs> handler = this.MeasurementFinished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void InitializeCharging()
        {
            IChiConnection connection = this.chiTest.GetConnection();
            // A new ChiNta2 is created for each ready state from the chiTest connection and
            // initialized without a converter. The execution initializes it again with its own
            // converter before each operation.
            this.chiNta2 = ChiNta2.CreateInstance(connection);
            this.chiNta2.Initialize();
        }

        private void Release()
        {
            // The null check means a second Release does nothing, for example when Deactivate
            // follows a non-ready state that has already cleared chiNta2.
            if (this.chiNta2 != null)
            {
                this.chiNta2.Release();
                this.chiNta2 = null;
            }
        }
    }
}
