/*
 * Helpers for the SIM lock parser that split integers into single bytes and convert hexadecimal
 * text into packed bytes.
 */
using System;
using System.Globalization;


namespace Nokia.Draco.SimLockParser
{
    internal static class CHelper
    {
        /*
         * DEFINES
         */
        public static Byte HI_BYTE_OF_UINT32(UInt32 arg)   { return (Byte)((arg >> 24) & 0xFF); }
        /// <summary>
        /// Each extractor shifts and then masks. For 0x12345678 they give 0x12, 0x34, 0x56 and 0x78
        /// from HI to LO; for the UInt16 0xABCD they give 0xAB and 0xCD.
        /// </summary>
        public static Byte HIMID_BYTE_OF_UINT32(UInt32 arg){ return (Byte)((arg >> 16) & 0xFF); }
        public static Byte LOMID_BYTE_OF_UINT32(UInt32 arg){ return (Byte)((arg >> 8) & 0xFF); }
        public static Byte LO_BYTE_OF_UINT32(UInt32 arg)   { return (Byte)((arg >> 0) & 0xFF); }
        public static Byte HI_BYTE_OF_UINT16(UInt16 arg) { return (Byte)((arg >> 8) & 0xFF); }
        public static Byte LO_BYTE_OF_UINT16(UInt16 arg) { return (Byte)((arg >> 0) & 0xFF); }

        /*
         * HELPER FUNCTIONS
         */

        /**
         * Convert from string value to hex value.
         * @param s - input string
         * @return converted bytes
         */
        public static Byte[] HexStringToByte(string s)
        {
            int strLength = s.Length;

            // An odd-length string is rounded up so that the final single digit gets a byte of its
            // own.
            if (s.Length % 2 == 1)
                strLength = s.Length + 1;

            Byte[] returnValue = new Byte[strLength / 2];

            for (int i = 0; i < (strLength / 2); i++)
            {
                if (s.Length % 2 == 1 && i == (strLength / 2) - 1)
                {
                    // last number stays as nibble
                    returnValue[i] = Byte.Parse(s.Substring(i * 2, 1), NumberStyles.HexNumber);
                    // For "123" the result is 0x12, 0xF3: the lone digit becomes the low nibble
                    // and the high nibble is set to F.
                    returnValue[returnValue.Length - 1] |= 0xF0;  // rest of the byte is filled with 1's
                }
                else
                {
                    // Each pair of hex digits becomes one byte. A non-hex character makes
                    // Byte.Parse throw FormatException, and an empty string gives an empty array.
                    returnValue[i] = Byte.Parse(s.Substring(i * 2, 2), NumberStyles.HexNumber);
                }
            }
            return returnValue;
        }
    }
}
