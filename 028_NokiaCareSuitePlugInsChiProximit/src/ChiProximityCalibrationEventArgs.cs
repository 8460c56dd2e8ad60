/*
 * Carries the parsed calibration results from the model's CalibrationFinished event to the
 * presenter, which copies them into the view.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public class ChiProximityCalibrationEventArgs : EventArgs
    {
        public ChiProximityCalibrationEventArgs(ProximitySensorCalibrationResults results)
        {
            Results = results;
        }

        public ProximitySensorCalibrationResults Results { get; set; }
    }
}
