/*
 * Serializes a single-point TD-SCDMA RX AFC calibration request into a fixed 20-byte subblock: an
 * 8-byte header followed by one 12-byte point record. Each multi-byte field goes through the
 * HelperFunctions byte splitters, upper part first, and index walks the record in field order.
 */
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxAfcCalibRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Recreated on every ToIsiMessage call, so it carries no state from one conversion to the
        /// next.
        /// </summary>
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            // The trace source is named after the namespace, even though the verbose message below
            // names the class.
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Throws InvalidCastException if a subblock of any other type is passed in.
            var subblockToConvert = (TdScdmaRXAfcCalibRequest) subblock;

            // The 8 header bytes plus one 12-byte point give 8 + 12 × 1 = 20. This is the same
            // formula the multi-point requests use, with the count fixed at 1.
            const ushort lengthBytes = 20;
            var returnArray = new byte[lengthBytes];
            returnArray[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_AFC_CALIB_REQ);
            returnArray[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_AFC_CALIB_REQ);
            returnArray[2] = HelperFunctions.MsOfWord(lengthBytes);
            returnArray[3] = HelperFunctions.LsOfWord(lengthBytes);
            // Bytes 4–5 are zero. Bytes 6–7 form the point count, which is hard-wired to 1 because
            // this request carries only the single Point.
            returnArray[4] = 0;
            returnArray[5] = 0;
            returnArray[6] = 0;
            returnArray[7] = 1;

            var index = 8;
            // Time fills bytes 8–11, four bytes from highest to lowest. Band, channel, signal path
            // and level then take two bytes each, up to byte 19.
            returnArray[index++] = HelperFunctions.HiByteOfDWord(subblockToConvert.Point.Time);
            returnArray[index++] = HelperFunctions.HMidByteOfDWord(subblockToConvert.Point.Time);
            returnArray[index++] = HelperFunctions.LMidByteOfDWord(subblockToConvert.Point.Time);
            returnArray[index++] = HelperFunctions.LoByteOfDWord(subblockToConvert.Point.Time);

            returnArray[index++] = HelperFunctions.MsOfWord((ushort)subblockToConvert.Point.RFBand);
            returnArray[index++] = HelperFunctions.LsOfWord((ushort)subblockToConvert.Point.RFBand);

            // Convert.ToUInt16 throws OverflowException instead of wrapping when Channel lies
            // outside 0–65535.
            var tempChannel = System.Convert.ToUInt16(subblockToConvert.Point.Channel);
            returnArray[index++] = HelperFunctions.MsOfWord(tempChannel);
            returnArray[index++] = HelperFunctions.LsOfWord(tempChannel);

            returnArray[index++] = HelperFunctions.MsOfWord((ushort)subblockToConvert.Point.RFSignalPath);
            returnArray[index++] = HelperFunctions.LsOfWord((ushort)subblockToConvert.Point.RFSignalPath);

            returnArray[index++] = HelperFunctions.MsOfWord(subblockToConvert.Point.Level);
            // Byte 19 is the last slot of the array, so index is not advanced after this write.
            returnArray[index] = HelperFunctions.LsOfWord(subblockToConvert.Point.Level);

            return returnArray;
        }
    }
}
