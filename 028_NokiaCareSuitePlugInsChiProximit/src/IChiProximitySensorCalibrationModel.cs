/*
 * Describes what the presenter needs from the device side. Activate and Deactivate bracket a
 * session, while Calibrate and Measure return nothing. Their results arrive through the finished
 * or error events, and ChiTestStateChanged reports product readiness.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public interface IChiProximitySensorCalibrationModel
    {
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        event EventHandler<ChiProximityCalibrationEventArgs> CalibrationFinished;

        event EventHandler<ChiProximityCalibrationErrorEventArgs> ErrorOccured;

        event EventHandler<ChiProximityMeasurementEventArgs> MeasurementFinished;

        void Activate();

        void Deactivate();

        void Calibrate();

        void Measure();
    }
}
