/*
 * Packs an LTE TDD receive-alignment request into a fixed 16-byte subblock of eight 16-bit words,
 * each written Ms byte first. The words are the id, the constant length 16, band, channel, signal
 * path, expected level, duration and config pattern. ToIsiMessage casts the subblock to
 * LtetddRXAlignRequest and writes each byte through a running index instead of fixed offsets. The
 * layout matches LtefddRXAlignRequestConversion except for the TDD subblock id.
 */
using System;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXAlignRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // A SubBlock of another type throws InvalidCastException here.
            LtetddRXAlignRequest request = (LtetddRXAlignRequest)subblock;

            ushort subblockLength = 16;
            byte[] byteData = new byte[subblockLength];
            // Each write advances index by one, so the words land at offsets 0, 2 through 14 in
            // the order written. Adding a field means raising subblockLength as well, or the
            // writes run past the end of the array.
            int index = 0;
            byteData[index] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTETDD_RX_ALIGN_REQ); index++;
            byteData[index] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTETDD_RX_ALIGN_REQ); index++;
            byteData[index] = HelperFunctions.MsOfWord(subblockLength); index++;
            byteData[index] = HelperFunctions.LsOfWord(subblockLength); index++;
            byteData[index] = HelperFunctions.MsOfWord((ushort)request.RFBand); index++;
            byteData[index] = HelperFunctions.LsOfWord((ushort)request.RFBand); index++;
            // Convert.ToUInt16 throws OverflowException for a Channel outside 0 to 65535.
            ushort channel = Convert.ToUInt16(request.Channel);
            byteData[index] = HelperFunctions.MsOfWord(channel); index++;
            byteData[index] = HelperFunctions.LsOfWord(channel); index++;
            byteData[index] = HelperFunctions.MsOfWord((ushort)request.RFSignalPath); index++;
            byteData[index] = HelperFunctions.LsOfWord((ushort)request.RFSignalPath); index++;
            byteData[index] = HelperFunctions.MsOfWord(request.ExpectedLevel); index++;
            byteData[index] = HelperFunctions.LsOfWord(request.ExpectedLevel); index++;
            byteData[index] = HelperFunctions.MsOfWord(request.Duration); index++;
            byteData[index] = HelperFunctions.LsOfWord(request.Duration); index++;
            byteData[index] = HelperFunctions.MsOfWord(request.ConfigPattern); index++;
            // This write uses index 15, the last slot of the 16-byte array, so index is not
            // advanced again.
            byteData[index] = HelperFunctions.LsOfWord(request.ConfigPattern);
            return byteData;
        }
    }
}
