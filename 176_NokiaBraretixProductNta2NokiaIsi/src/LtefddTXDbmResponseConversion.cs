/*
 * Decodes an LTE FDD transmit Dbm response subblock into an LtefddTXDbmResponse with status, info,
 * band and channel. The id word must equal TS_SB_NTA_LTEFDD_TX_DBM_RESP; otherwise an error is
 * traced and InvalidDataException is thrown. The four fields then come from fixed offsets 4 to 11,
 * and any later bytes are left unread.
 */
using System.IO;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddTXDbmResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int cursor = 0;
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // The check comes before every field read, so a buffer with the wrong id never
            // produces a partial response.
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_DBM_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockSize = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;

            LtefddTXDbmResponse response = new LtefddTXDbmResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // The signed value is cast to LteBand unchecked, so an undefined number is kept as it
            // is.
            response.RFBand = (LteBand)HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // This is the last field, so the cursor is not moved. Input shorter than 12 bytes
            // throws IndexOutOfRangeException at one of these reads.
            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            return response;
        }
    }
}
