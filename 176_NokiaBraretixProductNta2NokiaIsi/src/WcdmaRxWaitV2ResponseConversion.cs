/*
 * Decodes a WCDMA RX wait V2 response from raw bytes into a WcdmaRXWaitV2Response. The first word
 * must match the shared WCDMA RX wait V2 response id. If it does not, the id is traced in hex and
 * InvalidDataException is raised. The rest is read word by word at fixed offsets. Each call
 * creates a fresh namespace-named trace source and emits a verbose entry.
 */
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxWaitV2ResponseConversion : INta2ResponseSubblockConverter
    {
        private Marvin.Utilities.MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {

            System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new Marvin.Utilities.MarvinTraceSource(thisMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            int p = 0; //byte array raed position
            ushort subBlockId;

            // Offsets: id 0–1, length 2–3, status 4–5, info 6–7, band 8–9, channel 10–11, RSSI
            // 12–13. A buffer under 14 bytes makes the indexer throw IndexOutOfRangeException.
            subBlockId = HelperFunctions.UMsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_V2_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            WcdmaRXWaitV2Response resp = new WcdmaRXWaitV2Response();
            ushort subBlockLen = HelperFunctions.UMsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            resp.Status = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            resp.Info = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            // The value is narrowed to ushort first, so the WcdmaBand comes from its unsigned
            // 16-bit form.
            resp.RFBand = (WcdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            ushort channal = (ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]);
            resp.Channel = channal; p += 2;
            resp.RSSIValue = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;

            return resp;
        }
    }
}
