/*
 * Decodes the raw byte blocks the phone returns for proximity calibration and measurement into
 * text values for display. ParseCalibrationData picks a layout from the block length alone: 48
 * bytes for Alphamon and 52 for Betamon. Any other length throws
 * ChiProximitySensorParsingException. Two-byte fields are decoded low byte first by
 * LittleEndianConverter into decimal strings. The 16-byte manufacturer and model names are copied
 * byte by byte into characters. For Alphamon, crosstalk is derived from two of the parsed fields,
 * and a value of exactly 1023 is rejected as a broken sensor.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    /// <summary>
    /// Class for parsing the prx-values received from phone.
    /// </summary>
    public static class ChiProximitySensorCalibrationResultParser
    {
        /// <summary>
        /// Static method that will parse the given prx-calibration data.
        /// </summary>
        /// <param name="calibrationData">Data received from UUT as ReadOnlyCollection.</param>
        /// <returns>ProximitySensorCalibrationResults object containing results.</returns>
        public static ProximitySensorCalibrationResults ParseCalibrationData(ReadOnlyCollection<byte> calibrationData)
        {
            // The length is the only thing that tells the layouts apart; no header byte is
            // inspected.
            if (calibrationData.Count == 48)
            {
                return ParseAlphamonCalibrationData(calibrationData);
            }
            else if (calibrationData.Count == 52)
            {
                return ParseBetamonCalibrationData(calibrationData);
            }
            else
            {
                string exceptionMessage = string.Format(
                    CultureInfo.InvariantCulture, "Received calibration data is not valid. Received data amount is {0} (48 or 52 was expected).", calibrationData.Count);
                throw new ChiProximitySensorParsingException(exceptionMessage);
            }
        }

        /// <summary>
        /// Static method that will parse the given prx-calibration data if PSC is Alphamon.
        /// </summary>
        /// <param name="calibrationData">Data received from UUT as ReadOnlyCollection.</param>
        /// <returns>ProximitySensorCalibrationResults object containing results.</returns>
        public static ProximitySensorCalibrationResults ParseAlphamonCalibrationData(ReadOnlyCollection<byte> calibrationData)
        {
            ProximitySensorCalibrationResults ret = new ProximitySensorCalibrationResults();
            ret.SensorType = "Alphamon";
            // Bytes 0 to 3 are not read in either layout; the names take 16 bytes each at offsets
            // 4 and 20, ending before byte 36.
            ret.Manufacturer = ParseCharacters(calibrationData, 4, 16);
            ret.Model = ParseCharacters(calibrationData, 20, 16);
            // Each pair is read low byte first, for example bytes 0x14, 0x02 give "532", so each
            // field ranges from 0 to 65535.
            ret.NearToFar = LittleEndianConverter.ConvertBytes(calibrationData[36], calibrationData[37]);
            ret.FarToNear = LittleEndianConverter.ConvertBytes(calibrationData[38], calibrationData[39]);
            ret.PulseCount = LittleEndianConverter.ConvertBytes(calibrationData[40], calibrationData[41]);
            ret.LedDriveStrength = LittleEndianConverter.ConvertBytes(calibrationData[42], calibrationData[43]);
            ret.MarginToCrosstalk = LittleEndianConverter.ConvertBytes(calibrationData[44], calibrationData[45]);
            ret.ThresholdHysteresis = LittleEndianConverter.ConvertBytes(calibrationData[46], calibrationData[47]);
            // Crosstalk is not sent in this layout; it is computed from two fields that are
            // already parsed, so it must come after them.
            ret.Crosstalk = ParseCrosstalk(ret.NearToFar, ret.MarginToCrosstalk);
            return ret;
        }

        /// <summary>
        /// Static method that will parse the given prx-calibration data if PSC is Betamon.
        /// </summary>
        /// <param name="calibrationData">Data received from UUT as ReadOnlyCollection.</param>
        /// <returns>ProximitySensorCalibrationResults object containing results.</returns>
        public static ProximitySensorCalibrationResults ParseBetamonCalibrationData(ReadOnlyCollection<byte> calibrationData)
        {
            // This layout shares the name and near/far offsets with Alphamon, but puts a gain
            // coefficient at 40 and four single-byte fields at 42 to 45, and moves margin and
            // hysteresis to 46 to 49. Bytes 50 and 51 are not read.
            ProximitySensorCalibrationResults parameters = new ProximitySensorCalibrationResults
            {
                SensorType = "Betamon",
                Manufacturer = ParseCharacters(calibrationData, 4, 16),
                Model = ParseCharacters(calibrationData, 20, 16),
                NearToFar = LittleEndianConverter.ConvertBytes(calibrationData[36], calibrationData[37]),
                FarToNear = LittleEndianConverter.ConvertBytes(calibrationData[38], calibrationData[39]),
                GainCoefficient = LittleEndianConverter.ConvertBytes(calibrationData[40], calibrationData[41]),
                PulseCount = calibrationData[42].ToString(CultureInfo.InvariantCulture),
                PulseFrequency = calibrationData[43].ToString(CultureInfo.InvariantCulture),
                DutyCycle = calibrationData[44].ToString(CultureInfo.InvariantCulture),
                LedCurrent = calibrationData[45].ToString(CultureInfo.InvariantCulture),
                MarginToCrosstalk = LittleEndianConverter.ConvertBytes(calibrationData[46], calibrationData[47]),
                ThresholdHysteresis = LittleEndianConverter.ConvertBytes(calibrationData[48], calibrationData[49])
            };

            return parameters;
        }

        /// <summary>
        /// Static method that will parse the result received when measuring the sensor.
        /// </summary>
        /// <param name="crosstalkData">PELRAVIK result data.</param>
        /// <returns>Crosstalk value.</returns>
        public static string ParseMeasurementData(ReadOnlyCollection<byte> crosstalkData)
        {
            // Only the first two bytes are used, low byte first; a collection shorter than two
            // bytes makes the indexer throw ArgumentOutOfRangeException.
            return LittleEndianConverter.ConvertBytes(crosstalkData[0], crosstalkData[1]);
        }

        private static string ParseCrosstalk(string nearToFar, string marginToCrosstalk)
        {
            // The inputs always come from ConvertBytes, so they parse as integers; for example,
            // NearToFar "600" and MarginToCrosstalk "100" give "500". The result can be negative
            // when the margin is larger.
            int crosstalk = int.Parse(nearToFar, CultureInfo.InvariantCulture) - int.Parse(marginToCrosstalk, CultureInfo.InvariantCulture);
            // Only the exact value 1023 is rejected; larger values pass through.
            if (crosstalk == 1023)
            {
                string exceptionMessage = string.Format(
                    CultureInfo.InvariantCulture, "Calculated crosstalk is too high (1023). This indicates that the sensor is probably broken.");
                throw new ChiProximitySensorParsingException(exceptionMessage);
            }

            return crosstalk.ToString(CultureInfo.InvariantCulture);
        }

        private static string ParseCharacters(ReadOnlyCollection<byte> calibrationData, int startParsing, int parsingLength)
        {
            StringBuilder result = new StringBuilder();

            for (int i = startParsing; i < startParsing + parsingLength; ++i)
            {
                // Each byte becomes the character with the same code, and nothing is trimmed, so
                // padding bytes, including zeros, stay in the returned name.
                char c = System.Convert.ToChar(calibrationData[i]);
                result.Append(c);
            }

            return result.ToString();
        }
    }
}
