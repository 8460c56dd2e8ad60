using System.Globalization;
using System.IO;

namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    internal static class Crc32
    {
        private static readonly uint[] crc32Table = GetCrc32Table();

        public static string CalculateCrc32(Stream stream)
        {
            uint crc32Result = uint.MaxValue;
            var buffer = new byte[64 * 1024];
            int numberOfBytesRead;

            while ((numberOfBytesRead = stream.Read(buffer, 0, buffer.Length)) != 0)
            {
                for (int index = 0; index < numberOfBytesRead; index++)
                {
                    crc32Result = (crc32Result >> 8) ^ crc32Table[buffer[index] ^ ((crc32Result) & 0xFF)];
                }
            }

            // Invert the CRC-32 accumulator value to produce the final checksum: 
            crc32Result = ~crc32Result;

            return crc32Result.ToString(CultureInfo.InvariantCulture);
        }

        private static uint[] GetCrc32Table()
        {
            // This is the official polynomial used by CRC-32 in PKZip, WinZip 
            // and Ethernet.
            const uint polynomial = 0xedb88320;

            // Create a lookup table for performance.
            var crc32Table = new uint[256];

            // Compute CRC32 table entries (one per byte value)
            for (uint i = 0; i < crc32Table.Length; i++)
            {
                uint crc32Table_entry = i;

                // Compute eight binary digits (do 8 times).
                for (int j = 8; j > 0; j--)
                {
                    if ((crc32Table_entry & 1) == 1)
                    {
                        crc32Table_entry = (crc32Table_entry >> 1) ^ polynomial;
                    }
                    else
                    {
                        crc32Table_entry >>= 1;
                    }
                }

                crc32Table[i] = crc32Table_entry;
            }

            return crc32Table;
        }
    }
}
