/*
 * Serializes a TD-SCDMA transmit-alignment request into a fixed 12-byte subblock. A 4-byte header
 * with subblock id and length comes first, then band, channel, duration and configuration pattern
 * as 16-bit fields, each written with the MsOfWord byte first.
 */
using System;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// New trace source per call; nothing is kept between calls.
        /// </summary>
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(
                methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", 
                MethodBase.GetCurrentMethod().DeclaringType.Name);

            // The explicit cast throws InvalidCastException for a subblock of another type before
            // any buffer is built.
            TdscdmaTXAlignRequest request = (TdscdmaTXAlignRequest)subblock;
            // The 4-byte header plus four 2-byte fields give 12, written into the length field as
            // 0x00, 0x0C.
            const ushort SUBBLOCK_SIZE = 12;

            byte[] bytes = new byte[SUBBLOCK_SIZE];

            // Fill the header       
            bytes[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_ALIGN_REQ);
            bytes[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_ALIGN_REQ);
            bytes[2] = HelperFunctions.MsOfWord(SUBBLOCK_SIZE);
            bytes[3] = HelperFunctions.LsOfWord(SUBBLOCK_SIZE);

            bytes[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
			bytes[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);

            // Checked conversion, so a channel outside 0–65535 throws OverflowException.
            ushort channel = Convert.ToUInt16(request.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord(request.Duration);
            bytes[9] = HelperFunctions.LsOfWord(request.Duration);

            bytes[10] = HelperFunctions.MsOfWord(request.ConfigPattern);
            bytes[11] = HelperFunctions.LsOfWord(request.ConfigPattern);

            return bytes;
        }
    }
}
