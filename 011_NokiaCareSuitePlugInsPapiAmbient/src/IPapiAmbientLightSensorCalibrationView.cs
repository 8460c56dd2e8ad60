namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// View of the ambient light sensor calibration.
    /// </summary>
    internal interface IPapiAmbientLightSensorCalibrationView
    {
        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        void ShowWarningDialog(string warningMessage);

        /// <summary>
        /// Shows the calibration control of the sensor type.
        /// </summary>
        void UpdateView(AmbientLightSensorType sensorType);

        void UpdateParameters(object parameters, int luminance);

        void UpdateConfiguration(object configuration);

        void UpdateValidationResultVisibility(bool validationResultsVisible);
    }
}
