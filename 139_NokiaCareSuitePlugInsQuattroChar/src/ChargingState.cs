/*
 * Charging outcomes and progress signals with fixed integer values, separating USB and wireless
 * cases.
 */
namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public enum ChargingState
    {
        UsbCharging = 0,
        UsbNotCharging = 1,
        UsbCompleted = 2,
        Stopped = 3,
        WirelessCompleted = 4,
        ChargerNotRecognized = 5,
        WirelessCharging = 6,
        IncrementProgress = 7
    }
}
