/*
 * Byte helpers of the Delta libraries: hex dumps for the traces, and the big-endian (ISI order)
 * byte forms of the integers that go into ISI messages.
 */
namespace Nokia.Delta.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Conversions between integers and ISI byte sequences.
    /// </summary>
    public static class Binary
    {
        /// <summary>
        /// Formats bytes as two-digit hex values separated by spaces.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <returns>The hex dump.</returns>
        public static string ToString(IEnumerable<byte> data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Reads an unsigned 32-bit value from four bytes in the machine's byte order.
        /// </summary>
        /// <param name="data">The bytes (a big-endian value reversed on a little-endian machine).</param>
        /// <returns>The value.</returns>
        public static uint ToUInt32(this IEnumerable<byte> data)
        {
            return BitConverter.ToUInt32(data.Take(4).ToArray(), 0);
        }

        /// <summary>
        /// Gives the big-endian bytes of a 16-bit value.
        /// </summary>
        public static byte[] ToArray(this short value)
        {
            return BigEndian(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Gives the big-endian bytes of a 32-bit value.
        /// </summary>
        public static byte[] ToArray(this int value)
        {
            return BigEndian(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Gives the big-endian bytes of an unsigned 32-bit value.
        /// </summary>
        public static byte[] ToArray(this uint value)
        {
            return BigEndian(BitConverter.GetBytes(value));
        }

        private static byte[] BigEndian(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }
    }
}
