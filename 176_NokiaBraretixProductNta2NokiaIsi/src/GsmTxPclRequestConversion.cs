/*
 * Builds the fixed 32-byte request subblock for a GSM transmit PCL test from a GsmTXPclRequest.
 * After the id and length header it writes the band as a small code, then channel, timeslot
 * activity, modulation, burst length and data type, then one PCL word for each of timeslots 0 to
 * 7. Every field takes two bytes with the MsOfWord byte first, so the layout is fixed: header in
 * bytes 0 to 3, settings in 4 to 15, per-slot values in 16 to 31.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// This class represents Gsm Tx Pcl Request Conversion.
    /// </summary>
    public class GsmTxPclRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Replaced on each call and used only for the entry trace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Subblock to Isi Message.
        /// </summary>
        /// <param name="subblock">Subblock as parameter.</param>
        /// <returns>Returned subblock as an array of byte.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Sixteen two-byte words: 2 header words, 6 setting words and 8 per-slot PCL words.
            ushort msgSize = 32;

            byte[] Bytes = new byte[msgSize];
            // Adding to the zero-filled array gives the same bytes as assignment.
            Bytes[0] += HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_PCL_REQ);
            Bytes[1] += HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_PCL_REQ);
            Bytes[2] += HelperFunctions.MsOfWord(msgSize);
            Bytes[3] += HelperFunctions.LsOfWord(msgSize);

            // A subblock of another type, or null, throws ArgumentNullException after the header
            // is written.
            var gsmTXPclRequest = subblock as GsmTXPclRequest;
            if (gsmTXPclRequest == null)
            {
                throw new ArgumentNullException("gsmRxRssiRequest");
            }

            // Byte 4 stays zero and byte 5 gets 0, 1, 2 or 3 for GSM900, GSM850, GSM1800 and
            // GSM1900; GSM1800 encodes as 00 02. Any other band value encodes as 00 00, like
            // GSM900.
            switch (gsmTXPclRequest.RFBand)
            {
                case GsmBand.GSM900:
                    Bytes[4] = Bytes[4];
                    Bytes[5] = Bytes[5];
                    break;
                case GsmBand.GSM850:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 1;
                    break;
                case GsmBand.GSM1800:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 2;
                    break;
                case GsmBand.GSM1900:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 3;
                    break;
            }

            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535.
            ushort channel = Convert.ToUInt16(gsmTXPclRequest.Channel);
            Bytes[6] = HelperFunctions.MsOfWord(channel);
            Bytes[7] = HelperFunctions.LsOfWord(channel);
            // The settings follow the same order as in the DAC request: activity, modulation,
            // burst length, data type.
            Bytes[8] = HelperFunctions.MsOfWord(gsmTXPclRequest.TSActivityAsInt16);
            Bytes[9] = HelperFunctions.LsOfWord(gsmTXPclRequest.TSActivityAsInt16);
            Bytes[10] = HelperFunctions.MsOfWord(gsmTXPclRequest.Modulation);
            Bytes[11] = HelperFunctions.LsOfWord(gsmTXPclRequest.Modulation);
            Bytes[12] = HelperFunctions.MsOfWord(gsmTXPclRequest.BurstLength);
            Bytes[13] = HelperFunctions.LsOfWord(gsmTXPclRequest.BurstLength);
            Bytes[14] = HelperFunctions.MsOfWord((ushort)gsmTXPclRequest.DataType);
            Bytes[15] = HelperFunctions.LsOfWord((ushort)gsmTXPclRequest.DataType);
            // Slot k's PCL occupies bytes 16 + 2k and 17 + 2k; for example, TS_5_PCL lands in
            // bytes 26 and 27.
            Bytes[16] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_0_PCL);
            Bytes[17] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_0_PCL);
            Bytes[18] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_1_PCL);
            Bytes[19] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_1_PCL);
            Bytes[20] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_2_PCL);
            Bytes[21] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_2_PCL);
            Bytes[22] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_3_PCL);
            Bytes[23] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_3_PCL);
            Bytes[24] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_4_PCL);
            Bytes[25] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_4_PCL);
            Bytes[26] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_5_PCL);
            Bytes[27] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_5_PCL);
            Bytes[28] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_6_PCL);
            Bytes[29] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_6_PCL);
            Bytes[30] = HelperFunctions.MsOfWord(gsmTXPclRequest.TS_7_PCL);
            Bytes[31] = HelperFunctions.LsOfWord(gsmTXPclRequest.TS_7_PCL);

            return Bytes;
        }
    }
}
