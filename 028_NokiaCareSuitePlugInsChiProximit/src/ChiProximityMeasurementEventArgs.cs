/*
 * Carries the crosstalk text from the model's MeasurementFinished event to the presenter, which
 * shows it in the view.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public class ChiProximityMeasurementEventArgs : EventArgs
    {
        public ChiProximityMeasurementEventArgs(string crosstalk)
        {
            Crosstalk = crosstalk;
        }

        public string Crosstalk { get; set; }
    }
}
