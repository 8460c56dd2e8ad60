/*
 * Decodes an RF stop response subblock into an RfStopResponse. The method reads four 16-bit words
 * from offset 0: id, length, status and info. The id is checked against the stop-response id
 * before anything else. A mismatch is traced with its hex value and thrown as
 * InvalidDataException, so a result is only built for matching input.
 */
using System.IO;
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RfStopResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            // The trace source is created per call, named after the namespace.
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            int offset = 0;
            ushort subblock_id = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            // At least two bytes are needed here and eight for the whole decode, or
            // IndexOutOfRangeException is thrown.
            if (subblock_id != (ushort)SubblockIdsShared.TS_SB_NTA_RF_STOP_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblock_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort messages_length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            RfStopResponse result = new RfStopResponse();
            // Status comes from offsets 4 and 5, and Info from offsets 6 and 7.
            result.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            result.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            return result;
        }
    }
}
