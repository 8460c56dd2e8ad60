/*
 * Declares what a view must show for the proximity test: the plug-in name, overview, header and
 * instruction texts, a warning, an error message, enabled or disabled controls, the sensor's
 * current status, and cleared results.
 */
namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    /// <summary>
    /// Interface for the view for Quattro Proximity Sensor MVP pattern.
    /// </summary>
    public interface IQuattroProximitySensorTestView
    {
        void SetPlugInName(string name);
        void SetOverviewText(string text);
        void SetHeaderText(string text);
        void SetTestInstruction(string text);
        void EnableControls();
        void DisableControls();
        void SetWarningVisible(bool visible);
        void SetWarningText(string text);
        void SetErrorMessage(string errorMessage);
        void SetControlStates(bool testRunning);
        void SetProximitySensorStatus(ProximitySensorStatus status);
        void ClearResults();
    }
}
