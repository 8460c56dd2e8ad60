namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Interface to proximity sensor calibration view.
    /// </summary>
	public interface IBraretixProximitySensorCalibrationView
	{
		/// <summary>
		/// Sets the measurement button enabling.
		/// </summary>
		/// <param name="enable">Button enabling.</param>
		void SetMeasurementButtonEnabled(bool enable);

        /// <summary>
		/// Sets warning visible.
		/// </summary>
		/// <param name="warningVisible">Warning visibility.</param>
		void SetWarningVisible(bool warningVisible);

        /// <summary>
        /// Sets error message.
        /// </summary>
        /// <param name="errorMessage">Error Message.</param>
        void SetErrorMessage(string errorMessage);

		/// <summary>
		/// Sets cursor as waiting cursor.
		/// </summary>
		void SetWaitingCursor();

        /// <summary>
        /// Sets cursor as normal cursor.
        /// </summary>
        void SetNormalCursor();

        /// <summary>
        /// Sets overview text.
        /// </summary>
        /// <param name="overviewText">Text shown in overview.</param>
		void SetOverviewText(string overviewText);

		/// <summary>
		/// Sets plugin name.
		/// </summary>
		/// <param name="plugInName">Name shown in header bar.</param>
		void SetPlugInName(string plugInName);

        /// <summary>
        /// Enables or disables calibrate button.
        /// </summary>
        /// <param name="enabled">True if enabled.</param>
        void SetCalibrateButtonEnabled(bool enabled);

        /// <summary>
        /// Sets PlugIn result message.
        /// </summary>
        /// <param name="text">Message text.</param>
        void SetResultText(string text);

        /// <summary>
        /// Sets PlugInresult visibility.
        /// </summary>
        /// <param name="visible">True if visible.</param>
        void SetResultVisible(bool visible);

        /// <summary>
        /// Sets PlugIn result icon.
        /// </summary>
        /// <param name="result">True if successfull.</param>
        void SetResultIcon(bool result);

        /// <summary>
        /// Sets reference value.
        /// </summary>
        /// <param name="value">Reference value.</param>
        void SetReferenceValue(string value);

        /// <summary>
        /// Sets calibrated value.
        /// </summary>
        /// <param name="value">Calibrated value.</param>
        void SetCalibratedValue(string value);
	}
}
