/*
 * Decodes a TdScdma RX wait V2 response from raw bytes into a TdScdmaRXWaitV2Response. The first
 * word must equal the shared TdScdma RX wait V2 response subblock id. If it does not, the id is
 * traced as an error in hex and InvalidDataException is thrown. After that, every field is read as
 * a two-byte word at a fixed position, with p advancing by two each time. Each call creates a new
 * trace source named after the class's namespace and logs the call at verbose level.
 */
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxWaitV2ResponseConversion : INta2ResponseSubblockConverter
    {
        private Marvin.Utilities.MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {

            System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new Marvin.Utilities.MarvinTraceSource(thisMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            int p = 0; //byte array raed position
            ushort subBlockId;

            // Layout read: id at bytes 0–1, length 2–3, status 4–5, info 6–7, band 8–9, channel
            // 10–11 and RSSI 12–13. An input shorter than 14 bytes makes the indexer throw
            // IndexOutOfRangeException.
            subBlockId = HelperFunctions.UMsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_WAIT_V2_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            TdScdmaRXWaitV2Response resp = new TdScdmaRXWaitV2Response();
            ushort subBlockLen = HelperFunctions.UMsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            resp.Status = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            resp.Info = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            // The word is taken as an unsigned 16-bit value before it becomes a TdScdmaBand.
            resp.RFBand = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            ushort channal = (ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]);
            resp.Channel = channal; p += 2;
            resp.RSSIValue = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;

            return resp;
        }
    }
}
