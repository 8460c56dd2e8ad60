/*
 * Parses a TD-SCDMA transmit power response subblock into a TdScdmaTXDbmResponse, reading 16-bit
 * words at fixed offsets: id 0, length 2, status 4, info 6, band 8 and channel 10. The layout
 * matches the transmit DAC response and differs only in the expected id. A mismatch is traced and
 * raises InvalidDataException.
 */
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxDbmResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Recreated on each call; holds nothing between parses.
        /// </summary>
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(
                methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.",
                MethodBase.GetCurrentMethod().DeclaringType.Name);

            int offset = 0;
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DBM_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                    MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Only skipped over; the response fields come from fixed offsets.
            ushort subBlockLength = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            TdScdmaTXDbmResponse response = new TdScdmaTXDbmResponse();

            response.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // The cast through ushort keeps the 16-bit pattern for the band enum.
            response.RFBand = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Final field read; a buffer of fewer than 12 bytes fails with
            // IndexOutOfRangeException here or earlier.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            return response;
        }
    }
}
