using System;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    /// <summary>
    /// One value of the high voltage battery information, or the error of its read.
    /// </summary>
    internal sealed class HVBatteryInfoItem
    {
        public HVBatteryInfoItem(string value, Exception error)
        {
            this.Value = value;
            this.Error = error;
        }

        public string Value { get; private set; }

        public Exception Error { get; private set; }
    }
}
