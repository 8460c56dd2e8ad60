/*
 * Contract for the battery data source: it can be activated and deactivated, raises paired success
 * and failure events for status reads and counter resets, and reports connection changes.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    internal interface IPapiDbiBatteryInfoModel : IActivatable
    {
        event EventHandler<BatteryStatusReceivedEventArgs> BatteryStatusReceived;
        event EventHandler<EventArgs> BatteryStatusFailed;

        event EventHandler<EventArgs> BatteryCounterReset;
        event EventHandler<EventArgs> BatteryCounterResetFailed;

        event EventHandler<EventArgs> ConnectionRefreshed;
        event EventHandler<EventArgs> DeviceDisconnected;
        event EventHandler<EventArgs> DeviceNotReady;

        void ResetBatteryChargingCounter();
    }
}
