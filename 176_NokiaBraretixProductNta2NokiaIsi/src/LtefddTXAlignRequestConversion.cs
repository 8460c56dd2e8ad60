/*
 * Packs an LTE FDD transmit-alignment request into a fixed 12-byte subblock of six 16-bit words,
 * each written Ms byte first. ToIsiMessage casts the subblock to LtefddTXAlignRequest and writes
 * the id and the constant length 12. It then writes band, channel, duration and config pattern;
 * there is no signal path or expected level word here.
 */
using System;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddTXAlignRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // A SubBlock of another type makes this cast throw InvalidCastException.
            LtefddTXAlignRequest request = (LtefddTXAlignRequest)subblock;

            ushort subblockLength = 12;
            byte[] byteData = new byte[subblockLength];

            byteData[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_ALIGN_REQ);
            byteData[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_ALIGN_REQ);
            // The array starts zeroed, so += stores exactly the length bytes.
            byteData[2] += HelperFunctions.MsOfWord(subblockLength);
            byteData[3] += HelperFunctions.LsOfWord(subblockLength);
            byteData[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
            byteData[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);
            // Throws OverflowException for a Channel outside the 0 to 65535 range instead of
            // truncating it.
            ushort channel = Convert.ToUInt16(request.Channel);
            byteData[6] = HelperFunctions.MsOfWord(channel);
            byteData[7] = HelperFunctions.LsOfWord(channel);
            byteData[8] = HelperFunctions.MsOfWord(request.Duration);
            byteData[9] = HelperFunctions.LsOfWord(request.Duration);
            byteData[10] = HelperFunctions.MsOfWord(request.ConfigPattern);
            byteData[11] = HelperFunctions.LsOfWord(request.ConfigPattern);
            return byteData;
        }
    }
}
