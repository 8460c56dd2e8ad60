namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// View of the ambient light sensor test; the presenter reaches it through InvokeIfNeeded.
    /// </summary>
    public interface IChiAmbientLightSensorTestView : ISynchronizeInvoke
    {
        void SetSensorReportedValue(string sensorValue);

        void SetSensorReportedValueColor(Color color);

        void SetFailureMessage(string failureMessage);

        void SetStartButtonState(bool state);

        void SetStopButtonState(bool state);

        void ClearSensorReportedValue();

        void SetDeviceDisconnectedState(bool state);

        void SetMainPanelVisible(bool panelVisible);
    }
}
