/*
 * Turns raw measurements into result text from resources, using one overload for the USB test and
 * one for the wireless test.
 */
using Nokia.CareSuite.PlugIns.QuattroChargingTest.Properties;

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    public static class QuattroChargingResultParser
    {
        private const int WirelessChargerLowLimit = 6500;
        private const int WirelessChargerHighLimit = 7500;

        public static string Parse(int chargingValue, int nonChargingValue)
        {
            // USB rule: the charging-on current must be negative and the charging-off current
            // positive. For example, (-500, 120) gives Succeed, while (0, 120) gives the
            // charging-positive message, which is checked first.
            var result = Resources.Succeed;

            if (chargingValue >= 0)
            {
                result = Resources.ChargingIsPositiveErrorMessage;
            }
            else if (nonChargingValue <= 0)
            {
                result = Resources.NonChargingIsNegativeErrorMessage;
            }

            return result;
        }

        public static string Parse(int chargingValue)
        {
            // Wireless rule: the value must lie strictly between 6500 and 7500. A reading of
            // exactly 6500 or 7500 ends the worker's polling, but here it is reported as too low
            // or too high.
            var result = Resources.Succeed;

            if (chargingValue <= WirelessChargerLowLimit)
            {
                result = Resources.ChargingValueTooLow;
            }
            else if (chargingValue >= WirelessChargerHighLimit)
            {
                result = Resources.ChargingValueTooHigh;
            }

            return result;
        }
    }
}
