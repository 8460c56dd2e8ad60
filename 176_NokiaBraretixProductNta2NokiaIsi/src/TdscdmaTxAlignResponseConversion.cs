/*
 * Parses a TD-SCDMA transmit-alignment response subblock into a TdscdmaTXAlignResponse. It checks
 * the subblock id, skips the length, and reads status, info and a signed sample count. It then
 * reads that many unsigned 16-bit samples, each word formed from two consecutive bytes by
 * HelperFunctions. A mismatched id is traced and raises InvalidDataException.
 */
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxAlignResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Recreated on each parse; carries no state between calls.
        /// </summary>
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int offset = 0;
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_ALIGN_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                    MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Read only to advance past the length field. The number of bytes consumed follows
            // from the sample count, not from this value.
            ushort subBlockLength = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Zero or a negative count gives no samples. A count of 2 reads offsets 10 and 12, and
            // a buffer too short for the count throws IndexOutOfRangeException.
            short numberOfMeasurementSamples = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            List<ushort> measurementSamples = new List<ushort>();

            for (int counter = 0; counter < numberOfMeasurementSamples; counter++)
            {
                measurementSamples.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
                offset += 2;
            }

            // Unlike the receive-alignment parse, the constructor takes only the samples, so
            // status and info are set through properties afterwards.
            TdscdmaTXAlignResponse tdscdmaTXAlignResponse = new TdscdmaTXAlignResponse(
                measurementSamples);

            tdscdmaTXAlignResponse.Status = status;
            tdscdmaTXAlignResponse.Info = info;

            return tdscdmaTXAlignResponse;
        }
    }
}
