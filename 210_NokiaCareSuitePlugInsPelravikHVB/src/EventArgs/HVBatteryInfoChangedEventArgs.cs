/*
 * Carries a single flag telling subscribers whether high-voltage battery information can currently
 * be read.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs
{
    internal sealed class HVBatteryInfoChangedEventArgs : System.EventArgs
    {
        public HVBatteryInfoChangedEventArgs(bool available)
        {
            HVBatteryInfoAvailable = available;
        }

        public bool HVBatteryInfoAvailable { get; private set; }
    }
}
