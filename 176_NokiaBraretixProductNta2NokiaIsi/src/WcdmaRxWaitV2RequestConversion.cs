/*
 * Encodes a WcdmaRXWaitV2Request into a fixed 16-byte subblock tagged with the WCDMA RX wait V2
 * request id. The length word follows the id, and then six fields follow: band, channel, signal
 * path, trigger level, trigger mode and timeout. Each value is split into an MsOfWord byte
 * followed by an LsOfWord byte. Apart from the id and the request type it casts to, the layout
 * matches the TdScdma RX wait V2 request encoder.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxWaitV2RequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(thisMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            WcdmaRXWaitV2Request reqBlock = (WcdmaRXWaitV2Request)subblock;
            // 2 + 2 + 6 × 2 = 16 bytes. Raising this for an extra field also updates the length
            // stored in bytes 2–3.
            ushort tLen = 16;
            byte[] bytes = new byte[tLen];

            bytes[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_V2_REQ);
            bytes[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_V2_REQ);
            
            // The buffer begins zeroed, so these ORs simply store the two length bytes.
            bytes[2] |= HelperFunctions.MsOfWord(tLen);
            bytes[3] |= HelperFunctions.LsOfWord(tLen);

            bytes[4] = HelperFunctions.MsOfWord((ushort)reqBlock.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)reqBlock.RFBand);
            // Convert.ToUInt16 throws OverflowException for a numeric channel that does not fit in
            // 0 to 65535.
            ushort channel = System.Convert.ToUInt16(reqBlock.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);
            bytes[8] = HelperFunctions.MsOfWord((ushort)reqBlock.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((ushort)reqBlock.RFSignalPath);
            bytes[10] = HelperFunctions.MsOfWord(reqBlock.TriggerLevel);
            bytes[11] = HelperFunctions.LsOfWord(reqBlock.TriggerLevel);
            bytes[12] = HelperFunctions.MsOfWord(reqBlock.TriggerMode);
            bytes[13] = HelperFunctions.LsOfWord(reqBlock.TriggerMode);
            bytes[14] = HelperFunctions.MsOfWord(reqBlock.Timeout);
            bytes[15] = HelperFunctions.LsOfWord(reqBlock.Timeout);

            return bytes;
        }
    }
}
