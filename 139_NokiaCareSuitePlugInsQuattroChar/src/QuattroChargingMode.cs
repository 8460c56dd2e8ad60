/*
 * Two-valued mode: charging on (0) or charging off (1).
 */
namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public enum QuattroChargingMode
    {
        Charging = 0,
        ChargingOff = 1
    }
}
