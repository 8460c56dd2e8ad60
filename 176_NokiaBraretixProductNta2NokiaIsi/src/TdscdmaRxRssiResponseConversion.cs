/*
 * Parses a TD-SCDMA RX RSSI response subblock into a TdScdmaRXRssiResponse. The id must equal
 * TS_SB_NTA_TDSCDMA_RX_RSSI_RESP; otherwise the error is traced and InvalidDataException is
 * thrown. After the id and length words, the fields are read at fixed two-byte steps: status,
 * info, band, channel, and then RSSI values for timeslots 0 to 6, stored straight into the
 * response object.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// This class converts TdScdma RxRssi-response subblock to response subblock.
    /// </summary>
    public class TdscdmaRxRssiResponseConversion : INta2ResponseSubblockConverter
    {
        #region Fields

        /// <summary>
        /// Overwritten with a new trace source on each call.
        /// </summary>
        private MarvinTraceSource trace;

        #endregion Fields

        #region INta2ResponseSubBlockConverter Members

        /// <inheritdoc />
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            int index = 0;
            ushort subblockID = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The id check comes before any response field is read, so a mismatch leaves nothing
            // half-filled.
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_RSSI_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockLength = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            TdScdmaRXRssiResponse response = new TdScdmaRXRssiResponse();
            // Status is at bytes 4-5 and info at bytes 6-7, both signed.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Band is read as a signed word, reinterpreted as ushort and then cast to TdScdmaBand.
            // For example, bytes 0x00 0x03 give enum value 3.
            response.RFBand = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Channel is the one payload field read unsigned.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The seven timeslot RSSI values fill bytes 12 to 25, so the array must be at least 26
            // bytes long or IndexOutOfRangeException is thrown.
            response.RssiTs0 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.RssiTs1 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.RssiTs2 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.RssiTs3 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.RssiTs4 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.RssiTs5 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The last value, at bytes 24-25, ends the read without moving index.
            response.RssiTs6 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            return response;
        }

        #endregion INta2ResponseSubBlockConverter Members
    }
}
