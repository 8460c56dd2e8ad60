/*
 * Model contract: activation starts availability notifications, and a read request reports its
 * results later through the completion event.
 */
using System;
using Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal interface IPelravikHVBatteryInfoModel : IActivatable
    {
        event EventHandler<HVBatteryInfoEventArgs> ReadHVBatteryInfoCompleted;
        event EventHandler<HVBatteryInfoChangedEventArgs> HVBatteryInfoAvailableChanged;

        void ReadHighVoltageBatteryInfo();
    }
}
