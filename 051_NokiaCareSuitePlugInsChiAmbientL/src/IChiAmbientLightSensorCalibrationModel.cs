namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    using System;
    using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration;

    /// <summary>
    /// Model of the ambient light sensor calibration against a reference device.
    /// </summary>
    public interface IChiAmbientLightSensorCalibrationModel : IActivatable
    {
        event EventHandler<EventArgs> PlugInStarted;

        event EventHandler<ErrorEventArgs> PlugInStopped;

        event EventHandler<ErrorEventArgs> ErrorOccured;

        event EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        event EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        void CalibrateDevice(string connectionId);

        void RefreshReferenceDevices();
    }
}
