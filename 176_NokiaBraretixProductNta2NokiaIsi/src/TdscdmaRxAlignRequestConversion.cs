/*
 * Serializes a TD-SCDMA receive-alignment request into a fixed 16-byte subblock. The first 4 bytes
 * are a header holding the subblock id and the total length, and six 16-bit fields taken from the
 * request follow. Each 16-bit value is split with HelperFunctions.MsOfWord and LsOfWord and
 * written with the MsOfWord byte first, so field n occupies bytes 4+2n and 5+2n.
 */
using System;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source that is replaced with a new instance on every ToIsiMessage call and named
        /// after this class's namespace; no other state is kept between calls.
        /// </summary>
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(
                methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", 
                MethodBase.GetCurrentMethod().DeclaringType.Name);

            // The 4 header bytes plus six 2-byte fields give 16. The value is also written into
            // the length field, so bytes[2] is 0x00 and bytes[3] is 0x10.
            const int SUBBLOCK_SIZE = 16;

            byte[] bytes = new byte[SUBBLOCK_SIZE];

            // Fill the header       
            bytes[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_ALIGN_REQ);
            bytes[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_ALIGN_REQ);
            bytes[2] += HelperFunctions.MsOfWord(SUBBLOCK_SIZE);
            bytes[3] += HelperFunctions.LsOfWord(SUBBLOCK_SIZE);

            TdScdmaRXAlignRequest request = subblock as TdScdmaRXAlignRequest;

            // The as-cast yields null both for a null subblock and for a subblock of another type,
            // so either case ends in ArgumentNullException.
            if (request == null)
            {
                throw new ArgumentNullException("tdScdmaRXAlignRequest");
            }

            bytes[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
			bytes[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);

            // Convert.ToUInt16 is checked, so a channel outside 0–65535 raises OverflowException
            // instead of being truncated.
            ushort channel = Convert.ToUInt16(request.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord((ushort)request.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((ushort)request.RFSignalPath);

            bytes[10] = HelperFunctions.MsOfWord(request.ExpectedLevel);
            bytes[11] = HelperFunctions.LsOfWord(request.ExpectedLevel);

            bytes[12] = HelperFunctions.MsOfWord(request.Duration);
            bytes[13] = HelperFunctions.LsOfWord(request.Duration);

            bytes[14] = HelperFunctions.MsOfWord(request.ConfigPattern);
            bytes[15] = HelperFunctions.LsOfWord(request.ConfigPattern);

            return bytes;
        }
    }
}
