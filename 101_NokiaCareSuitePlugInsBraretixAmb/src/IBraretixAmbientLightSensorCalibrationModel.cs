/*
 * Contract for the calibration model: a caller asks it to calibrate a device by connection id or
 * to reload reference devices, and learns the outcome through the start, stop, error,
 * devices-loaded and calibration-finished events.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System;

    public interface IBraretixAmbientLightSensorCalibrationModel : IActivatable
    {
        event EventHandler<EventArgs> PlugInStarted;

        event EventHandler<ErrorEventArgs> PlugInStopped;

        event EventHandler<ErrorEventArgs> ErrorOccurred;

        event EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        event EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        void CalibrateDevice(string connectionId);

        void RefreshReferenceDevices();
    }
}
