/*
 * Carries the data of a finished gyroscope calibration to the view (the model's CalibrationDone
 * event), like the proximity calibration's event args.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public class ChiGyroscopeCalibrationEventArgs : EventArgs
    {
        public ChiGyroscopeCalibrationEventArgs(GyroscopeCalibrationData data)
        {
            Data = data;
        }

        public GyroscopeCalibrationData Data { get; set; }
    }
}
