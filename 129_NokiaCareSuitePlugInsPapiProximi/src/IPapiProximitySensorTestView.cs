/*
 * Screen operations a presenter can drive: plug-in name, overview, header, instruction, warning
 * and error texts, enabling or disabling controls, and showing or clearing the sensor status.
 */
namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    public interface IPapiProximitySensorTestView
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
        void SetProximitySensorStatus(ProximitySensorStatus status);
        void ClearResults();
    }
}
