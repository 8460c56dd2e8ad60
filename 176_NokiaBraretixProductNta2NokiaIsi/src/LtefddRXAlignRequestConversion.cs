/*
 * Packs an LTE FDD receive-alignment request into a fixed 16-byte subblock made of eight 16-bit
 * words, each written Ms byte first. ToIsiMessage casts the incoming subblock to
 * LtefddRXAlignRequest and writes a header of the subblock id and the constant length 16. It then
 * writes band, channel, signal path, expected level, duration and config pattern in that order.
 */
using System;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddRXAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Recreated from the declaring type's namespace at the start of every ToIsiMessage call,
        /// so it carries nothing from one call to the next.
        /// </summary>
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Passing a SubBlock of any other type makes this cast throw InvalidCastException.
            LtefddRXAlignRequest request = (LtefddRXAlignRequest)subblock;

            ushort subblockLength = 16;
            byte[] byteData = new byte[subblockLength];

            byteData[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_RX_ALIGN_REQ);
            byteData[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_RX_ALIGN_REQ);
            // A new array is all zero, so += here stores the length bytes unchanged, just as a
            // plain assignment would.
            byteData[2] += HelperFunctions.MsOfWord(subblockLength);
            byteData[3] += HelperFunctions.LsOfWord(subblockLength);
            byteData[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
            byteData[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);
            // Convert.ToUInt16 throws OverflowException for a Channel outside 0 to 65535 rather
            // than wrapping it as a cast would.
            ushort channel = Convert.ToUInt16(request.Channel);
            byteData[6] = HelperFunctions.MsOfWord(channel);
            byteData[7] = HelperFunctions.LsOfWord(channel);
            byteData[8] = HelperFunctions.MsOfWord((ushort)request.RFSignalPath);
            byteData[9] = HelperFunctions.LsOfWord((ushort)request.RFSignalPath);
            byteData[10] = HelperFunctions.MsOfWord(request.ExpectedLevel);
            byteData[11] = HelperFunctions.LsOfWord(request.ExpectedLevel);
            byteData[12] = HelperFunctions.MsOfWord(request.Duration);
            byteData[13] = HelperFunctions.LsOfWord(request.Duration);
            byteData[14] = HelperFunctions.MsOfWord(request.ConfigPattern);
            byteData[15] = HelperFunctions.LsOfWord(request.ConfigPattern);
            return byteData;
        }
    }
}
