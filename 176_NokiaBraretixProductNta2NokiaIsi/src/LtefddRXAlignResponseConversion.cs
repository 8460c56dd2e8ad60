/*
 * Decodes an LTE FDD receive-alignment response subblock into an LtefddRXAlignResponse. A cursor
 * walks the bytes two at a time: id, size, signed status and info words, a signed count, then that
 * many unsigned data words. If the id is not TS_SB_NTA_LTEFDD_RX_ALIGN_RESP, the mismatch is
 * traced as an error and InvalidDataException is thrown before any field is decoded.
 */
using System.IO;
using System.Collections.Generic;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddRXAlignResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int cursor = 0;
            // The buffer must hold at least 10 + 2 × count bytes; shorter input ends in
            // IndexOutOfRangeException from the array reads.
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTEFDD_RX_ALIGN_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockSize = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;

            LtefddRXAlignResponse response = new LtefddRXAlignResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            short dataLen = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // Capacity is clamped at zero because the List constructor throws on a negative
            // capacity. A negative count also makes the loop below run zero times, which leaves
            // Data empty.
            response.Data = new List<ushort>(dataLen > 0 ? dataLen : 0);
            // With a count of 3, the data words are read from offsets 10, 12 and 14.
            for (int i = 0; i < dataLen; i++)
            {
                response.Data.Add(HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]));
                cursor += 2;
            }
            return response;
        }
    }
}
