#region Using Directives


#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Enumeration containing the different states of the 
    /// charging process 
    /// </summary>
    public enum ChargingState
    {
        UsbCharging,
        UsbNotCharging,
        UsbCompleted,
        Stopped,
        WirelessCompleted,
        ChargerNotRecognized,
        WirelessCharging,
        IncrementProgress
    }

    /// <summary>
    /// Charging mode for IBat and ChargingStatus reading.
    /// </summary>
    public enum ChiChargingMode
    {
        /// <summary>
        /// USB or Wireless Charging ON
        /// </summary>
        Charging,

        /// <summary>
        /// USB or Wireless Charging OFF
        /// </summary>
        ChargingOff
    }
}
