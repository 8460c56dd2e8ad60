/*
 * Contract for the view that the presenter drives to show readings, their colour, failure text,
 * button states and connection state. Because it extends ISynchronizeInvoke, the presenter can
 * route calls onto the view's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public interface IQuattroAmbientLightSensorTestView : ISynchronizeInvoke
    {
        void SetSensorReportedValue(String sensorValue);
        void SetSensorReportedValueColor(Color color);
        void SetFailureMessage(String failureMessage);
        void SetStartButtonState(bool state);
        void SetStopButtonState(bool state);
        void ClearSensorReportedValue();
        void SetDeviceDisconnectedState(bool state);
        void SetMainPanelVisible(bool panelVisible);
    }
}
