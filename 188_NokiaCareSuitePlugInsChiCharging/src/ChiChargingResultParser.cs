#region Using Directives

using Nokia.CareSuite.PlugIns.ChiChargingTest.Properties;

#endregion

namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Analyzes charging values 
    /// </summary>
    public static class ChiChargingResultParser
    {
        private const int WirelessChargerLowLimit = 6500;
        private const int WirelessChargerHighLimit = 7500;
        /// <summary>
        /// Parses charging result
        /// </summary>
        /// <param name="chargingValue">Charging value.</param>
        /// <param name="nonChargingValue">Non charging value.</param>
        /// <returns>String expressing the results</returns>
        public static string Parse(int chargingValue, int nonChargingValue)
        {
            string result;

            if (chargingValue >= 0) //if chargingValue >= 0 -> error
            {
                result = Resources.ChargingIsPositiveErrorMessage;
            }
            else if (nonChargingValue <= 0) //if nonChargingValue <= 0 -> error
            {
                result = Resources.NonChargingIsNegativeErrorMessage;
            }
            else //No errors
            {
                result = Resources.Succeed;
            }

            return result;
        }

        /// <summary>
        /// Parses wireless charging result
        /// </summary>
        /// <param name="chargingValue">Charging value.</param>
        /// <returns>String expressing the results</returns>
        public static string Parse(int chargingValue)
        {
            string result;

            if (chargingValue <= ChiChargingResultParser.WirelessChargerLowLimit)
            {
                result = Resources.ChargingValueTooLow;
            }
            else if (chargingValue >= ChiChargingResultParser.WirelessChargerHighLimit)
            {
                result = Resources.ChargingValueTooHigh;
            }
            else //No errors
            {
                result = Resources.Succeed;
            }

            return result;
        }
    }
}
