/*
 * Event data naming the calibration target and the calibration type that a change refers to. Both
 * values are set once in the constructor, and their private setters keep them from being
 * reassigned from outside.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.View;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    internal sealed class CalibrationChangedEventArgs : EventArgs
    {
        public CalibrationChangedEventArgs(CalibrationTarget calibrationTarget, CalibrationType calibrationType)
        {
            CalibrationType = calibrationType;
            CalibrationTarget = calibrationTarget;
        }

        public CalibrationTarget CalibrationTarget { get; private set; }

        public CalibrationType CalibrationType { get; private set; }
    }
}
