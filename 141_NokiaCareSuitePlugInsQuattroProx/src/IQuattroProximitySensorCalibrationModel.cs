using System;
using Nokia.CareSuite.ProductAdaptation;
namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// This interface specifies the functionalities of the QuattroProximitySensorCalibration PlugIn model.
    /// </summary>
    public interface IQuattroProximitySensorCalibrationModel
    {
        /// <summary>
        /// This event is raised when the state of the TestEngine changes.
        /// </summary>
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        
        /// <summary>
        /// This event is raised when the calibration has finished.
        /// </summary>
        event EventHandler<QuattroProximityCalibrationEventArgs> CalibrationFinished;
        
        /// <summary>
        /// This event is raised when an error has occurred in TestEngine.
        /// </summary>
        event EventHandler<QuattroProximityCalibrationErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// This event is raised when the measurement is finished.
        /// </summary>
        event EventHandler<QuattroProximityMeasurementEventArgs> MeasurementFinished;
        
        /// <summary>
        /// This function triggers activation of the Quattro proximity sensor.
        /// </summary>
        void Activate();
        
        /// <summary>
        /// This function triggers deactivation of the Quattro proximity sensor
        /// </summary>
        void Deactivate();
        
        /// <summary>
        /// This function starts the Quattro proximity sensor calibration.
        /// </summary>
        void Calibrate();

        /// <summary>
        /// Starts a crosstalk measurement separately from Calibrate. Its outcome arrives through
        /// MeasurementFinished, not CalibrationFinished, so callers that only listen for
        /// calibration never see measurement results. Failures are reported through ErrorOccurred,
        /// so a caller waiting on either finished event should also handle that event to restore
        /// the cursor and buttons.
        /// </summary>
        void Measure();
    }
}
