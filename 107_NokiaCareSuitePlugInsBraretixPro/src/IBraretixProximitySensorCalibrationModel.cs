using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Abstracts the physical model provided by another part of the system.
    /// </summary>
    public interface IBraretixProximitySensorCalibrationModel
    {
        /// <summary>
        /// Braretix connection state changed --event.
        /// </summary>
        event EventHandler<BraretixIsiStateChangedEventArgs> BraretixIsiStateChanged;

		/// <summary>
		/// Event fired when device calibration is complete.
		/// </summary>
		event EventHandler<BraretixProximityCalibrationEventArgs> CalibrationFinished;

		/// <summary>
		/// Event fired when error occurs while calibrating.
		/// </summary>
		event EventHandler<BraretixProximityCalibrationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Event fired when proximity measurement is complete.
        /// </summary>
        event EventHandler<BraretixProximityMeasurementEventArgs> MeasurementFinished;

        /// <summary>
        /// Opens the model.
        /// </summary>
        void Activate();

        /// <summary>
        /// Closes the model.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Performs the proximity sensor calibration.
        /// </summary>
        /// <param name="referenceValue">Reference proximity value.</param>
        void Calibrate(int referenceValue);

        /// <summary>
        /// Performs the proximity sensor measurement.
        /// </summary>
        void Measure();
    }
}
