using System;
using System.Threading;

using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Proximity sensor calibration model.
    /// </summary>
    public class BraretixProximitySensorCalibrationModel : IBraretixProximitySensorCalibrationModel
    {
        /// <summary>
        /// May be null; the Execution constructor throws ArgumentNullException in that case.
        /// </summary>
        private IBraretixIsi braretixIsi;

        internal BraretixProximitySensorCalibrationExecution Execution;

        /// <summary>
        /// Initializes a new instance of <see cref="BraretixProximitySensorCalibrationModel"/> class.
        /// </summary>
        /// <param name="braretixIsi"><see cref="IBraretixIsi"/> instance.</param>
        public BraretixProximitySensorCalibrationModel(IBraretixIsi braretixIsi)
        {
            this.braretixIsi = braretixIsi;

            // This test is always true, since the field is still null while the constructor runs.
            if (this.Execution == null)
            {
                this.Execution = new BraretixProximitySensorCalibrationExecution(this.braretixIsi);
            }
        }

        /// <summary>
        /// Occurs when the <see cref="IBraretixIsi"/> state has changed.
        /// </summary>
        public event EventHandler<BraretixIsiStateChangedEventArgs> BraretixIsiStateChanged;

        /// <summary>
        /// Occurs when <see cref="Calibrate"/> is finished.
        /// </summary>
        public event EventHandler<BraretixProximityCalibrationEventArgs> CalibrationFinished;

        /// <summary>
        /// Occurs when an error occurs.
        /// </summary>
        public event EventHandler<BraretixProximityCalibrationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Occurs when <see cref="Measure"/> is finished.
        /// </summary>
        public event EventHandler<BraretixProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Activates model, subscribes event handlers from IBraretixIsi instance.
        /// </summary>
        public void Activate()
        {
            var state = braretixIsi.GetState();
            // Old and new state are the same, so the first notification reports the current state
            // without a change.
            var args = new BraretixIsiStateChangedEventArgs(state, state);

            braretixIsi.StateChanged += new EventHandler<BraretixIsiStateChangedEventArgs>(OnBraretixIsiStateChanged);
            // The handler is subscribed first, then called once by hand, so the view gets the
            // current state even if no change follows.
            OnBraretixIsiStateChanged(this, args);
        }

        /// <summary>
        /// Deactivates model, removes event handlers from IBraretixIsi instance.
        /// </summary>
        public void Deactivate()
        {
            // Removing a new delegate for the same method detaches the handler added in Activate;
            // calling Activate twice would attach it twice.
            this.braretixIsi.StateChanged -= new EventHandler<BraretixIsiStateChangedEventArgs>(this.OnBraretixIsiStateChanged);
        }

        /// <summary>
        /// Asynchronously performs a proximity sensor calibration procedure. Listen to CalibrationFinished
        /// in order to know when the calibration process is done.
        /// </summary>
        public void Calibrate(int referenceValue)
        {
            var wrapper = new ThreadingWrapper();

            // The events below are raised on a worker thread, not on the UI thread, so handlers
            // that touch the UI have to marshal to it.
            wrapper.QueueAsyncJob(new WaitCallback((args) =>
            {
                try
                {
                    var calibratedValue = Execution.Calibrate(referenceValue);
                    // The original reference value is passed with the result so both can be shown
                    // together.
                    RaiseEvent(CalibrationFinished, this, new BraretixProximityCalibrationEventArgs(referenceValue, calibratedValue));
                }
                catch (NullReferenceException)
                {
                    // in case of lost connection
                    RaiseEvent(ErrorOccurred, this, new BraretixProximityCalibrationErrorEventArgs(Properties.Resources.CalibrationFailedDeviceLost));
                }
                catch (InvalidOperationException ex)
                {
                    // Exceptions of any other type are not caught here.
                    RaiseEvent(ErrorOccurred, this, new BraretixProximityCalibrationErrorEventArgs(ex.Message));
                }
            }));
        }

        /// <summary>
        /// Asynchronously performs a proximity sensor calibrated value measurement procedure. Listen to MeasurementFinished
        /// in order to know when the measurement process is done.
        /// </summary>
        public void Measure()
        {
            var wrapper = new ThreadingWrapper();

            wrapper.QueueAsyncJob(new WaitCallback((args) =>
            {
                try
                {
                    var measuredValue = Execution.Measure();
                    RaiseEvent(MeasurementFinished, this, new BraretixProximityMeasurementEventArgs(measuredValue));
                }
                catch (NullReferenceException)
                {
                    // in case of lost connection
                    RaiseEvent(ErrorOccurred, this, new BraretixProximityCalibrationErrorEventArgs(Properties.Resources.CalibrationFailedDeviceLost));
                }
                catch (InvalidOperationException ex)
                {
                    RaiseEvent(ErrorOccurred, this, new BraretixProximityCalibrationErrorEventArgs(ex.Message));
                }
            }));
        }

        /// <summary>
        /// A null handler means there are no subscribers, and nothing is raised.
        /// </summary>
        private static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }

        private void OnBraretixIsiStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // handler is removed in between.
            var handler = this.BraretixIsiStateChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
