using System;

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Custom EventArgs for charging status change event
    /// </summary>
    public class ChiChargingStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// initializes a new instance of the <see cref="ChiChargingStatusChangedEventArgs"/> class
        /// </summary>
        /// <param name="state">Charging state</param>
        /// <param name="value">Current charging value</param>
        public ChiChargingStatusChangedEventArgs(ChargingState state, int value)
        {
            ChargingState = state;
            Value = value;
        }

        /// <summary>
        /// Charging state
        /// </summary>
        public ChargingState ChargingState { get; set; }

        /// <summary>
        /// Charging value
        /// </summary>
        public int Value { get; set; }
    }
}
