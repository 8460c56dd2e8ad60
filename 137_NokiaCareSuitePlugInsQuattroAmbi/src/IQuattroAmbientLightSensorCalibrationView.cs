namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// View interface declaration.
    /// </summary>
    public interface IQuattroAmbientLightSensorCalibrationView : ISynchronizeInvoke
    {
        /// <summary>
        /// Sets the plug-in's name.
        /// </summary>
        /// <param name="name">Plug-in's name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the plug-in description text. 
        /// </summary>
        /// <param name="text">Plug-in description.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Visible header text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning message.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">True to show, false to hide.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the ambient light sensor calibration visible.
        /// </summary>
        /// <param name="visible">True to show, false to hide.</param>
        void SetAmbientLightSensorCalibrationVisible(bool visible);

        /// <summary>
        /// Sets the visibility of the Calibration Panel.
        /// </summary>
        /// <param name="panelVisibility">the visibility of the Calibration Panel.</param>
        void SetCalibrationPanelVisible(bool panelVisibility);

        /// <summary>
        /// Sets if the calibrate button is enabled.
        /// </summary>
        /// <param name="enabled">True if the data can be sent, false if not.</param>
        void SetCalibrateButtonEnabled(bool enabled);

        /// <summary>
        /// Sets if the refresh button is enabled or not.
        /// </summary>
        /// <param name="enabled"> True if the refresh button is enabled, false if not.</param>
        void SetRefreshButtonEnabled(bool enabled);

        /// <summary>
        /// Sets the status of the reference phones list box.
        /// </summary>
        /// <param name="enabled">Enable = true, disable = false.</param>
        void SetReferencePhonesListEnabled(bool enabled);

        /// <summary>
        /// Sets the reference value displayed on the form.
        /// </summary>
        /// <param name="value">Reference value.</param>
        void SetReferenceValue(string value);

        /// <summary>
        /// Sets the value of calibration coefficient.
        /// </summary>
        /// <param name="value">Calibration coefficient as string.</param>
        void SetCalibrationCoefficientValue(string value);

        /// <summary>
        /// Sets the calibrated value displayed on the form.
        /// </summary>
        /// <param name="value">Calibrated value.</param>
        void SetCalibratedValue(string value);

        /// <summary>
        /// Sets the result text.
        /// </summary>
        /// <param name="text">Header text.</param>
        void SetResultText(string text);

        /// <summary>
        /// Sets the result visible.
        /// </summary>
        /// <param name="visible">True to show, false to hide.</param>
        void SetResultVisible(bool visible);

        /// <summary>
        /// Sets the result icon.
        /// </summary>
        /// <param name="result">True for success, false for failure.</param>
        void SetResultIcon(bool result);

        /// <summary>
        /// Sets the data source of the List of the ReferenceDevices.
        /// </summary>
        /// <param name="dataSource">A data source.</param>
        void SetReferenceDevices(object dataSource);

        /// <summary>
        /// Sets the name of the property or column from which to get the actual display value.
        /// </summary>
        /// <param name="displayMember">The name of the property or column.</param>
        void SetDisplayMember(string displayMember);

        /// <summary>
        /// Sets the refresh button image.
        /// </summary>
        /// <param name="image">Resource image.</param>
        void SetRefreshButtonImage(Image image);

        /// <summary>
        /// Clears the list of reference devices.
        /// </summary>
        void ClearReferenceDevices();

        /// <summary>
        /// Sets the result header text.
        /// </summary>
        /// <param name="text">Header text.</param>
        void SetResultHeaderText(string text);

        /// <summary>
        /// Sets the calibrate button text.
        /// </summary>
        /// <param name="text">Button text in the form.</param>
        void SetCalibrateButtonText(string text);

        /// <summary>
        /// Sets the reference brightness text.
        /// </summary>
        /// <param name="text">Text in the form.</param>
        void SetReferenceBrightnessText(string text);

        /// <summary>
        /// Sets the calibrated brightness text.
        /// </summary>
        /// <param name="text">Text in the form.</param>
        void SetCalibratedBrightnessText(string text);

        /// <summary>
        /// Sets the calibration coefficient text.
        /// </summary>
        /// <param name="text">Text in the form.</param>
        void SetCalibrationCoefficientText(string text);
    }
}
