#region Using Directives

using Nokia.Chi.Product.Charging;

#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Chi charging test plugins' view interface
    /// </summary>
    public interface IChiChargingTestView
    {
        /// <summary>
        /// Set whether warning message is visible or not
        /// </summary>
        /// <param name="visible">true if visible</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Enables the user control (for use when test is stopped and wanted to get user's attention)
        /// </summary>
        void EnableControls();

        /// <summary>
        /// Disables the user controls (for use when test is started)
        /// </summary>
        void DisableControls();

        /// <summary>
        /// Sets battery voltage to view
        /// </summary>
        void SetBatteryVoltage(string voltage);

        /// <summary>
        /// Increases non-charging progress by one unit
        /// </summary>
        void IncreaseNonChargingProgress();

        /// <summary>
        /// Increases charging progress by one unit
        /// </summary>
        void IncreaseChargingProgress();

        /// <summary>
        /// Clears statuses
        /// </summary>
        void ClearStatuses();

        /// <summary>
        /// Sets error message
        /// </summary>
        /// <param name="errorMessage">The error messag</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Sets the control states to 'started' state
        /// </summary>
        void SetStartedStates();

        /// <summary>
        /// Sets the control states to 'stopped' state
        /// </summary>
        void SetStoppedStates();

        /// <summary>
        /// Sets the result text visible to user
        /// </summary>
        /// <param name="resultText">The result text</param>
        void SetResults(string resultText);

        /// <summary>
        /// Clears battery information
        /// </summary>
        void ClearBatteryInformation();

        /// <summary>
        /// Sets battery capacity to the view
        /// </summary>
        /// <param name="capacity">The battery capacity (in mAh)</param>
        void SetBatteryCapacity(string capacity);
    }
}
