using Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration;

namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration
{
    /// <summary>
    /// Interface for Quattro gyroscope calibration plug-in.
    /// </summary>
    public interface IQuattroGyroscopeCalibrationView
    {
        /// <summary>
        /// Sets the plug-in name.
        /// </summary>
        /// <param name="name">Plug-in name to be shown.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">Overview text to be shown.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <param name="text">Header text to be shown.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Sets the warning visible.
        /// </summary>
        /// <param name="visible">Used to determine if the warning is visible, or not.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text to be shown.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Sets the instruction text.
        /// </summary>
        /// <param name="text">Instruction text to be shown.</param>
        void SetInstructionText(string text);

        /// <summary>
        /// Sets the error message text.
        /// </summary>
        /// <param name="errorMessage">Error message to be shown.</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Sets the step description.
        /// </summary>
        /// <param name="message">The message to be shown.</param>
        void SetStepDescription(string message);

        /// <summary>
        /// Enables the controls of the plug-in.
        /// </summary>
        void EnableControls();

        /// <summary>
        /// Disables the controls of the plug-in.
        /// </summary>
        void DisableControls();

        /// <summary>
        /// Clears gyroscope calibration results.
        /// </summary>
        void ClearResults();

        /// <summary>
        /// Sets the results to be shown in Wizard view.
        /// </summary>
        /// <param name="calibrationData">The data for gyroscope calibration.</param>
        void SetResults(GyroscopeCalibrationData calibrationData);
    }
}
