using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Utility
{
    /// <summary>
    /// Method on top of TLV interface.
    /// </summary>
    public static class TlvData
    {
        /// <summary>
        /// Decodes TLV data into generic tag-value pairs; a single record whose value holds TLV
        /// records in turn is decoded into those.
        /// </summary>
        public static Dictionary<uint, byte[]> DecodeTlv(byte[] tlvData)
        {
            while (true)
            {
                var tlvDataData = new Dictionary<uint, byte[]>();

                int index = 0;

                while (index < tlvData.Length)
                {
                    if (tlvData.Length - index < 8)
                    {
                        throw new ArgumentException("TLV header exceeds the data length.", "tlvData");
                    }

                    uint tag = BitConverter.ToUInt32(tlvData, index);
                    index += 4;
                    uint length = BitConverter.ToUInt32(tlvData, index);

                    index += 4;

                    uint remaining = (uint)(tlvData.Length - index);

                    if (length > remaining)
                    {
                        throw new ArgumentException("TLV length exceeds the data length.", "tlvData");
                    }

                    // Align the length value to be divisible by four.
                    while ((length % 4) != 0)
                    {
                        ++length;
                    }

                    if (length > remaining)
                    {
                        throw new ArgumentException("TLV length exceeds the data length.", "tlvData");
                    }

                    var data = new byte[length];

                    Array.ConstrainedCopy(tlvData, index, data, 0, data.Length);

                    index += Convert.ToInt32(length);

                    tlvDataData.Add(tag, data);
                }

                if (tlvDataData.Count != 1 || !HoldsTlv(tlvDataData.Values.ElementAt(0)))
                {
                    return tlvDataData;
                }

                tlvData = tlvDataData.Values.ElementAt(0);
            }
        }

        /// <summary>
        /// Tells whether a single record's value holds TLV records in turn, rather than plain data.
        /// </summary>
        private static bool HoldsTlv(byte[] value)
        {
            try
            {
                return DecodeTlv(value).Count > 0;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
