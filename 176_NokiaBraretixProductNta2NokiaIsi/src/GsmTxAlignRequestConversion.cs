/*
 * Builds the fixed 12-byte request subblock for a GSM transmit alignment from a GsmTXAlignRequest.
 * It writes the subblock id and length, then band, channel, duration and config pattern as 16-bit
 * fields, each MsOfWord byte before its LsOfWord byte. Unlike several receive converters, it casts
 * the subblock directly. A subblock of another type therefore throws InvalidCastException, and a
 * null one throws NullReferenceException at the first field read.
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
    /// This class represents Gsm Tx Align Request Conversion.
    /// </summary>
    public class GsmTxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Replaced on each call and used only for the entry trace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Subblock to Isi Message.
        /// </summary>
        /// <param name="subblock">Subblock as parameter.</param>
        /// <returns>Return subblock as byte array.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            var gsmTXAlignRequest = (GsmTXAlignRequest)subblock;

            // 4 header bytes plus four two-byte fields make 12.
            ushort msgSize = 12;

            byte[] Bytes = new byte[msgSize];
            Bytes[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_ALIGN_REQ);
            Bytes[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_ALIGN_REQ);
            Bytes[2] = HelperFunctions.MsOfWord(msgSize);
            Bytes[3] = HelperFunctions.LsOfWord(msgSize);
            // The band is written as its raw enum value, not through the 0 to 3 switch that
            // GsmRxIqRequestConversion uses.
            Bytes[4] = HelperFunctions.MsOfWord((ushort)gsmTXAlignRequest.RFBand);
            Bytes[5] = HelperFunctions.LsOfWord((ushort)gsmTXAlignRequest.RFBand);

            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535.
            ushort channel = Convert.ToUInt16(gsmTXAlignRequest.Channel);
            Bytes[6] = HelperFunctions.MsOfWord(channel);
            Bytes[7] = HelperFunctions.LsOfWord(channel);
            // Duration and config pattern fill bytes 8 to 11, the last four bytes of the subblock.
            Bytes[8] = HelperFunctions.MsOfWord(gsmTXAlignRequest.Duration);
            Bytes[9] = HelperFunctions.LsOfWord(gsmTXAlignRequest.Duration);
            Bytes[10] = HelperFunctions.MsOfWord(gsmTXAlignRequest.ConfigPattern);
            Bytes[11] = HelperFunctions.LsOfWord(gsmTXAlignRequest.ConfigPattern);

            return Bytes;
        }
    }
}
