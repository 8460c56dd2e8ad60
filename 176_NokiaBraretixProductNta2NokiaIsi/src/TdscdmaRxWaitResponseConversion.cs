/*
 * Parses a TD-SCDMA RX wait response subblock into a TdScdmaRXWaitResponse. It first checks the id
 * against TS_SB_NTA_TDSCDMA_RX_WAIT_RESP and throws InvalidDataException on a mismatch. It then
 * reads status, info, band, channel and the RSSI value as consecutive two-byte words after the
 * length word.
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
    /// This class converts TdScdma RxWait-response subblock to response subblock.
    /// </summary>
    public class TdscdmaRxWaitResponseConversion : INta2ResponseSubblockConverter
    {
        #region Fields

        /// <summary>
        /// A new trace source is assigned at the start of each call.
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
            // A different id is traced with its hex value before the exception is thrown.
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_WAIT_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockLength = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            TdScdmaRXWaitResponse response = new TdScdmaRXWaitResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Band goes from a signed word through ushort to TdScdmaBand, so a raw 0xFFFF becomes
            // enum value 65535.
            response.RFBand = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Channel is read unsigned from bytes 10-11.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The RSSI value at bytes 12-13 is the last field, so the array must hold at least 14
            // bytes or IndexOutOfRangeException is thrown.
            response.RSSIValue = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            return response;
        }

        #endregion INta2ResponseSubBlockConverter Members
    }
}
