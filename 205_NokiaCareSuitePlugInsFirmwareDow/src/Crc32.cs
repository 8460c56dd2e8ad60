using System.Globalization;
using System.IO;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// CRC Calculation helper.
    /// </summary>
    static class Crc32
    {
        /// <summary>
        /// CRC-32 calculation table.
        /// </summary>
        private static readonly uint[] Crc32Table = GetCrc32Table();

        /// <summary>
        /// Calculates CRC-32 of the given stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>CRC-32 hashcode.</returns>
        public static string CalculateCrc32(Stream stream)
        {
            var crc32Result = uint.MaxValue;

            // Create a buffer to hold chunks of the file while stream it through the CRC
            var buffer = new byte[1024 * 64];

            // Do as many full buffer reads as we can with the CRC algorithm
            int readSize;
            while ((readSize = stream.Read(buffer, 0, buffer.Length)) != 0)
            {
                for (var count = 0; count < readSize; count++)
                {
                    crc32Result = (crc32Result >> 8) ^ Crc32Table[buffer[count] ^ (crc32Result & 0xFF)];
                }
            }

            // Invert the CRC for the final output
            crc32Result = ~crc32Result;

            return crc32Result.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Setups the CRC32 table.
        /// </summary>
        private static uint[] GetCrc32Table()
        {
            var crc32Table = new uint[256];

            for (uint i = 0; i < crc32Table.Length; i++)
            {
                var checksum = i;
                for (var j = 8; j > 0; j--)
                {
                    if ((checksum & 1) == 1)
                    {
                        checksum = (checksum >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        checksum >>= 1;
                    }
                }

                crc32Table[i] = checksum;
            }

            return crc32Table;
        }
    }
}
