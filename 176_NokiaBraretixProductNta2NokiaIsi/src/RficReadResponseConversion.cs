/*
 * Decodes an RFIC read response subblock with a variable-length data part into an
 * RfIcReadResponse. After the id and length words, it reads a signed offset word, a signed value
 * word and an unsigned count. That many 16-bit data words then follow. The id check throws
 * InvalidDataException on a mismatch, and the parsed values go to the RfIcReadResponse
 * constructor.
 */
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RficReadResponseConversion : INta2ResponseSubblockConverter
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
            // Any id other than the RFIC read response is logged and rejected.
            if (subblock_id != (ushort)SubblockIdsShared.TS_SB_NTA_RFIC_READ_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblock_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
             ushort messages_length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            // Offsets 4 and 6 hold the offset and value words, read as signed shorts.
            short offset_read = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            short value = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            // The count at offset 8 is read unsigned, so it ranges from 0 to 65535. A count of 0
            // gives an empty list.
            ushort dataLength = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset = offset + 2;
            // The list's initial capacity is set to the count, so adding the words does not grow
            // it.
            List<ushort> data = new List<ushort>(dataLength);
            // Words start at offset 10, and word i is read from offset 10 + 2i. For a count of 3,
            // bytes 10 to 15 are read, so the input needs 10 + 2 × count bytes or the loop throws
            // IndexOutOfRangeException.
            for (int i = 0; i < dataLength; i++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
                offset = offset + 2;
            }
            return new RfIcReadResponse(offset_read, value, data);
        }
    }
}
