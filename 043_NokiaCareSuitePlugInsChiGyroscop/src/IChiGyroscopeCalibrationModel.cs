/*
 * Model side of the calibration: it is activated through IActivatable, StartCalibration returns
 * nothing, and outcomes are raised through the three events.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public interface IChiGyroscopeCalibrationModel : IActivatable
    {
        #region Events
        event EventHandler<ChiGyroscopeCalibrationErrorEventArgs> ErrorOccured;
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        event EventHandler<ChiGyroscopeCalibrationEventArgs> CalibrationDone;
        #endregion

        #region Methods
        void StartCalibration(); 
        #endregion
    }
}
