namespace Nokia.CareSuite.PlugIns.DataPackageSelection
{
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// CRC32 calculator.
    /// </summary>
    internal class Crc32
    {
        /// <summary>
        /// Calculates the Cyclic Redundancy Check (CRC) code of a file.
        /// </summary>
        /// <param name="fileName"> The name of the file to calculate the CRC for.
        /// </param>
        /// <returns>
        /// The calculated CRC for the given file.
        /// </returns>
        public static string CalculateCrc32(string fileName)
        {
            uint[] table = new uint[0x100];
            uint mask;
            int bit;

            for (uint digit = 0;  digit < 0x100;  digit++)
            {
                mask = digit;
                for (bit = 8;  bit > 0;  bit--)
                {
                    if ((mask & 1) == 1)
                    {
                        mask = (mask >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        mask >>= 1;
                    }
                }
                table[digit] = mask;
            }

            uint crc = 0xFFFFFFFF;
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                while (true)
                {
                    byte[] buffer = new byte[0x10000];
                    int bytesRead = fileStream.Read(buffer, 0, buffer.Length);

                    if (bytesRead == 0)
                    {
                        break;
                    }

                    for (int i = 0; i < bytesRead; i++)
                    {
                        crc = (crc >> 8) ^ table[(buffer[i] ^ crc) & 0xFF];
                    }
                }
            }

            crc = ~crc;
            return crc.ToString(CultureInfo.InvariantCulture);
        }
    }
}
