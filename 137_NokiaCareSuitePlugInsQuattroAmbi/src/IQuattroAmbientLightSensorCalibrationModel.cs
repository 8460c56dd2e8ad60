namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Model interface declaration.
    /// </summary>
    public interface IQuattroAmbientLightSensorCalibrationModel : IActivatable
    {
        #region Events

        /// <summary>
        /// Fires when plug in is started.
        /// </summary>
        event System.EventHandler<System.EventArgs> PlugInStarted;

        /// <summary>
        /// Fires when plug in is stopped. 
        /// </summary>
        event System.EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Fires when an error has ocurred.
        /// </summary>
        event System.EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Fires when a list of reference devices has been loaded from Fuse system.
        /// </summary>
        event System.EventHandler<ReferenceDevicesChangedEventArgs> ReferenceDevicesLoaded;

        /// <summary>
        /// Fires when the calibrationprocess of the device is finished.
        /// </summary>
        event System.EventHandler<CalibrationFinishedEventArgs> CalibrationFinished;

        #endregion

        /// <summary>
        /// Calibrates the device using the reference device with the given connection id.
        /// </summary>
        /// <param name="connectionId">Fuse device connection id.</param>
        void CalibrateDevice(string connectionId);

        /// <summary>
        /// Reloads the list of reference devices.
        /// </summary>
        void RefreshReferenceDevices();
    }
}
