namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    /// <summary>
    /// The BraretixAmbientLightSensorTest view interface used by the controller.
    /// </summary>
    public interface IBraretixAmbientLightSensorTestView
    {
        /// <summary>
        /// Sets the name of the plug-in.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the id of ALS.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetAlsId(string text);

        /// <summary>
        /// Sets the test instruction.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetTestInstruction(string text);

        /// <summary>
        /// Enables all user input controls.
        /// </summary>
        void EnableControls();

        /// <summary>
        /// Disables all user input controls.
        /// </summary>
        void DisableControls();

        /// <summary>
        /// Shows/hides the warning message.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> visible.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">The text of the warning.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Sets the als test status.
        /// </summary>
        /// <param name="status">The test status.</param>
        void SetAmbientLightSensorStatus(AmbientLightSensorStatus status);

        /// <summary>
        /// Clear the result
        /// </summary>
        void ClearResults();
    }
}
