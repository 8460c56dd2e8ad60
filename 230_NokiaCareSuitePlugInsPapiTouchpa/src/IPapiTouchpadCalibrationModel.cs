namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    using System;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad;

    /// <summary>
    /// Provides an interface for all Papi Touchpad Calibration data.
    /// </summary>
    internal interface IPapiTouchpadCalibrationModel : IActivatable
    {
        /// <summary>
        /// Event raised when the product has appeared or disappeared. 
        /// </summary>
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Gets a touchpad Configuration Reader.
        /// </summary>
        TouchpadConfigurationReader ConfigurationReader { get; }

        /// <summary>
        /// Gets the data package.
        /// </summary>
        IDataPackage DataPackage { get; }

        /// <summary>
        /// Gets a touchpad Calibrator.
        /// </summary>
        TouchpadCalibrator TouchpadCalibrator { get; }

        /// <summary>
        /// Check whether Product connected or not.
        /// </summary>
        /// <returns>Returns true if Product is connected.</returns>
        bool IsProductConnected();

        /// <summary>
        /// Check whether Product in test mode or not.
        /// </summary>
        /// <returns>Returns true if Product is in testmode.</returns>
        bool IsProductInTestMode();

        /// <summary>
        /// Read Touchpad Configuration from PAPI
        /// </summary>
        /// <returns>Touchpad Configuration that is read from PAPI</returns>
        TouchpadSettings ReadConfiguration();
    }
}
