/*
 * Lists the display operations the presenter drives. All values arrive as ready-made strings, and
 * the presenter decides when the buttons, warning, cursor and calibration panel change.
 */
namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public interface IChiProximitySensorCalibrationView
    {
        void EnableCalibrationButton();

        void DisableCalibrationButton();

        void EnableMeasurementButton();

        void DisableMeasurementButton();

        void SetWarningVisible(bool warningVisible);

        void SetCalibrationDataVisible(bool dataVisible);

        /// <summary>
        /// Receives the sensor type name so that the view can arrange the fields for that sensor.
        /// </summary>
        void SetCalibrationDataLayout(string layout);

        void SetErrorMessage(string errorMessage);

        void SetManufacturer(string manufacturer);

        void SetModel(string model);

        void SetPulseCount(string pulseCount);

        void SetNearToFar(string nearToFar);

        void SetFarToNear(string farToNear);

        void SetLedDriveStrength(string ledDriveStrength);

        void SetMarginToCrosstalk(string marginToCrosstalk);

        void SetThresholdHysteresis(string thresholdHysteresis);

        /// <summary>
        /// Shows crosstalk from a calibration result, whereas SetMeasurementCrosstalk shows the
        /// value from a separate Measure request.
        /// </summary>
        void SetCrosstalk(string crosstalk);

        void SetGainCoefficient(string gainCoefficient);

        /// <summary>
        /// Receives text with its unit already appended by the presenter.
        /// </summary>
        void SetPulseFrequency(string pulseFrequency);

        void SetDutyCycle(string dutyCycle);

        void SetLedCurrent(string ledCurrent);

        void SetWaitingCursor();

        void SetNormalCursor();

        void SetOverviewText(string overviewText);

        void SetPlugInName(string plugInName);

        void SetMeasurementCrosstalk(string crosstalk);
    }
}
