/*
 * Parses a GSM receive alignment response subblock into a GsmRXAlignResponse. A running byte
 * offset walks the array through the subblock id, the length, a signed status, a signed RSSI and a
 * sample count, and then reads that many unsigned 16-bit IQ values. The id is checked before any
 * other field is read, and a mismatch is traced and raised as InvalidDataException.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// This class represents Gsm Rx Align Response Conversion.
    /// </summary>
    public class GsmRxAlignResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Re-created on every call from the declaring type's namespace, then used for the entry
        /// log and the wrong-id error.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Isi Message To Response Subblock.
        /// </summary>
        /// <param name="bytes">byte array as parameter.</param>
        /// <returns>returns response subblock of converted message.</returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Each field takes two bytes, and the byte at offset goes to the Ms argument and the
            // next one to the Ls argument.
            int offset = 0;
            ushort sb_id = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            offset += sizeof(ushort);

            // The id must match the alignment response id exactly, or no other byte is parsed.
            if (sb_id != (ushort)SubblockIdsShared.TS_SB_NTA_GSM_RX_ALIGN_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, sb_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            short rssi = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            // The sample count sets how many words follow, so the array needs at least 10 + 2 ×
            // count bytes; for example, 3 samples need 16 bytes, or indexing throws
            // IndexOutOfRangeException.
            ushort numOfSamples = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            List<ushort> iqValues = new List<ushort>();

            // A count of zero leaves iqValues empty, and the response is still built with status
            // and RSSI.
            for (var i = 0; i < numOfSamples; i++)
            {
                iqValues.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
                offset += sizeof(ushort);
            }

            GsmRXAlignResponse rsp = new GsmRXAlignResponse(status, rssi, iqValues);

            return rsp;
        }
    }
}
