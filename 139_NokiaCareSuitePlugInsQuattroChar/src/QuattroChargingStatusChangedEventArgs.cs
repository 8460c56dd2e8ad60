/*
 * Carries a charging state with one integer that the presenter shows or stores.
 */
using System;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public class QuattroChargingStatusChangedEventArgs : EventArgs
    {
        public QuattroChargingStatusChangedEventArgs(ChargingState state, int value)
        {
            ChargingState = state;
            Value = value;
        }

        public ChargingState ChargingState { get; set; }
        
        /// <summary>
        /// Holds the battery current sample for USB IncrementProgress events and the final VCHAR
        /// reading for WirelessCompleted; the worker sends 0 in all other cases.
        /// </summary>
        public int Value { get; set; }
    }
}
