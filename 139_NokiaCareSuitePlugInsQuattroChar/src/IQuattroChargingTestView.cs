/*
 * Declares the UI operations a presenter needs: enabling or disabling controls, started and
 * stopped states, voltage, warnings, errors, results and progress. QuattroChargingTestView
 * marshals each call onto the UI thread.
 */
namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    #region Using Directives



    #endregion

    public interface IQuattroChargingTestView
    {
        void SetWarningVisible(bool visible);
        void EnableControls();
        void DisableControls();
        void SetBatteryVoltage(string voltage);
        void IncreaseNonChargingProgress();
        void IncreaseChargingProgress();
        void ClearStatuses();
        void SetErrorMessage(string errorMessage);
        void SetStartedStates();
        void SetStoppedStates();
        void SetResults(string resultText);
        void ClearBatteryInformation();
    }
}
