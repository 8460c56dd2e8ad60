/*
 * Parses a TD-SCDMA transmit DAC response subblock into a TdScdmaTXDacResponse by reading 16-bit
 * words from fixed offsets: id at 0, length at 2, status at 4, info at 6, band at 8 and channel at
 * 10. A wrong id is traced and raises InvalidDataException. A buffer shorter than 12 bytes throws
 * IndexOutOfRangeException.
 */
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxDacResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Created anew per parse and not shared across calls.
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

            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DAC_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                    MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Read only to step past the length field; it is not used in building the response.
            ushort subBlockLength = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            TdScdmaTXDacResponse response = new TdScdmaTXDacResponse();

            response.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // The signed word is cast through ushort, so the enum receives the raw 16-bit pattern.
            response.RFBand = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // This is the last field, so the offset is not advanced further.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            return response;
        }
    }
}
