using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    /// <summary>
    /// Runs the loudspeaker (IHF) self calibration of a Chi product.
    /// </summary>
    public interface IChiIhfCalibrationModel
    {
        event EventHandler<ChiIhfCalibrationStatusEventArgs> CalibrationFinished;
        event EventHandler<ChiIhfCalibrationErrorEventArgs> ErrorOccured;
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        void Activate();
        void Deactivate();
        void Calibrate();
    }
}
