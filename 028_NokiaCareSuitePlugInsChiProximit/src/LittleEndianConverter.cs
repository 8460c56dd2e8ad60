using System.Globalization;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    /// <summary>
    /// Class for converting two bytes into int. This is needed, because two bytes returned from phone
    /// are in reverse order.
    /// </summary>
    public static class LittleEndianConverter
    {
        /// <summary>
        /// Converts two bytes into int, if the bytes are in reverse order. Example: (0x14, 0x02) => 532.
        /// </summary>
        /// <param name="first">First byte.</param>
        /// <param name="second">Second byte.</param>
        /// <returns>Converted value as decimal string.</returns>
        public static string ConvertBytes(byte first, byte second)
        {
            string firstString = ConvertByteToString(first);
            string secondString = ConvertByteToString(second);
            string convertedHex = string.Format(CultureInfo.InvariantCulture, "{0}{1}", secondString, firstString);
            return int.Parse(convertedHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private static string ConvertByteToString(byte first)
        {
            string firstString = first.ToString("X", CultureInfo.InvariantCulture);

            if (firstString.Length == 1)
            {
                return "0" + firstString;
            }

            return firstString;
        }
    }
}
