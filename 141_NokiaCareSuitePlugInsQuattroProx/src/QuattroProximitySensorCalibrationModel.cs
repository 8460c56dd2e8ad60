using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// A model for the proximity sensor calibration
    /// </summary>
    public class QuattroProximitySensorCalibrationModel : IQuattroProximitySensorCalibrationModel
    {
        private IChiTest chiTest;

        /// <summary>
        /// Event is invoked when the chi connection state has been changed
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Event is invoked when calibration has been finished
        /// </summary>
        public event EventHandler<QuattroProximityCalibrationEventArgs> CalibrationFinished;

        /// <summary>
        /// Event is invoked when an error occurs during calibration or measurement
        /// </summary>
        public event EventHandler<QuattroProximityCalibrationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Event is invoked when proximity sensor value measurement has been finished
        /// </summary>
        public event EventHandler<QuattroProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Initializes a new instance of the QuattroProximitySensorCalibrationModel class
        /// </summary>
        /// <param name="chiTest">the object containing service connections</param>
        [CLSCompliant(false)]
        public QuattroProximitySensorCalibrationModel(IChiTest chiTest)
        {
            this.chiTest = chiTest;
        }

        /// <summary>
        /// Activates the model
        /// </summary>
        public void Activate()
        {
            chiTest.StateChanged += new EventHandler<ChiTestStateChangedEventArgs>(OnChiTestStateChanged);
            // Raising the handler once right after subscribing pushes the current connection state
            // to listeners, so buttons match a phone already connected at activation.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        /// <summary>
        /// Deactivates the model
        /// </summary>
        public void Deactivate()
        {
            // Removing a newly built delegate works because delegates to the same method on the
            // same instance compare equal.
            chiTest.StateChanged -= new EventHandler<ChiTestStateChangedEventArgs>(OnChiTestStateChanged);
            Release();
        }

        /// <summary>
        /// Starts the calibration procedure
        /// </summary>
        public void Calibrate()
        {
            // Each run gets its own execution and worker, and the model keeps no reference to
            // them, so a later call never reuses or cancels an earlier one.
            QuattroProximitySensorCalibrationExecution proximitySensorTestCollection = new QuattroProximitySensorCalibrationExecution(chiTest);
            QuattroProximitySensorCalibrationWorker worker = new QuattroProximitySensorCalibrationWorker();
            worker.CalibrationFinished += OnCalibrationFinished;
            worker.ErrorOccurred += OnErrorOccurred;
            worker.Execution = proximitySensorTestCollection;
            // The method is set before Start so the worker knows which operation to run; Measure
            // follows the same order.
            worker.MethodToRun = new ThreadStart(worker.Calibrate);
            worker.Start();
        }

        /// <summary>
        /// Starts the measurement procedure
        /// </summary>
        public void Measure()
        {
            QuattroProximitySensorCalibrationExecution proximitySensorTestCollection = new QuattroProximitySensorCalibrationExecution(chiTest);
            QuattroProximitySensorCalibrationWorker worker = new QuattroProximitySensorCalibrationWorker();
            worker.MeasurementFinished += OnMeasurementFinished;
            worker.ErrorOccurred += OnErrorOccurred;
            worker.Execution = proximitySensorTestCollection;
            worker.MethodToRun = new ThreadStart(worker.Measure);
            worker.Start();
        }

        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // Release runs before listeners hear of the new state, so any held resources are
            // dropped first.
            Release();
            if (ChiTestStateChanged != null)
            {
                // Handlers are raised with the model as sender, not the chi test or worker.
                ChiTestStateChanged(this, e);
            }
        }

        private void OnErrorOccurred(object sender, QuattroProximityCalibrationErrorEventArgs e)
        {
            if (this.ErrorOccurred != null)
            {
                // Errors from either calibration or measurement workers arrive here, since both
                // subscribe the same handler.
                this.ErrorOccurred(this, e);
            }
        }

        private void OnCalibrationFinished(object sender, QuattroProximityCalibrationEventArgs e)
        {
            if (this.CalibrationFinished != null)
            {
                this.CalibrationFinished(this, e);
            }
        }

        private void OnMeasurementFinished(object sender, QuattroProximityMeasurementEventArgs e)
        {
            if (MeasurementFinished != null)
            {
                MeasurementFinished(this, e);
            }
        }

        private void Release()
        {
        }
    }
}
