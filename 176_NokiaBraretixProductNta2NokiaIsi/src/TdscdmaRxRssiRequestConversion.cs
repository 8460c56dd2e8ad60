/*
 * Builds a fixed 16-byte TD-SCDMA RX RSSI request subblock. It uses the same byte layout as the IQ
 * request and differs only in its subblock id. After the id and the length 16 come band, channel,
 * signal path, timeslot activity, IQ select and expected level, each written as two bytes through
 * HelperFunctions.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// This class converts the TdScdma RxRssi-request subblock to bytes.
    /// </summary>
    public class TdscdmaRxRssiRequestConversion : INta2SubblockConverter
    {
        #region Fields

        /// <summary>
        /// Set to a fresh trace source at the start of each call.
        /// </summary>
        private MarvinTraceSource trace;

        #endregion Fields

        #region INta2RequestSubBlockConverter Members

        /// <inheritdoc />
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // The length 16 is constant and goes into bytes 2 and 3.
            ushort count = 16;
            byte[] ret = new byte[count];
            // The array is zero-initialized, so these += writes leave exactly the header values.
            ret[0] += HelperFunctions.MsOfWord(TdScdmaRXRssiRequest.SUBBLOCK_ID);
            ret[1] += HelperFunctions.LsOfWord(TdScdmaRXRssiRequest.SUBBLOCK_ID);
            ret[2] += HelperFunctions.MsOfWord(count);
            ret[3] += HelperFunctions.LsOfWord(count);
            // A null subblock reaches the ArgumentNullException check, and a subblock of another
            // type fails at the cast.
            TdScdmaRXRssiRequest tdScdmaRXRssiRequest = (TdScdmaRXRssiRequest)subblock;
            if (tdScdmaRXRssiRequest == null)
            {
                throw new ArgumentNullException("tdScdmaRXRssiRequest");
            }
            ret[4] = HelperFunctions.MsOfWord((ushort)tdScdmaRXRssiRequest.RFBand);
            ret[5] = HelperFunctions.LsOfWord((ushort)tdScdmaRXRssiRequest.RFBand);
            // Convert.ToUInt16 throws OverflowException for out-of-range numeric values instead of
            // truncating them.
            ushort tdScdmaRXRssiRequestChan = Convert.ToUInt16(tdScdmaRXRssiRequest.Channel);
            ret[6] = HelperFunctions.MsOfWord(tdScdmaRXRssiRequestChan);
            ret[7] = HelperFunctions.LsOfWord(tdScdmaRXRssiRequestChan);
            ret[8] = HelperFunctions.MsOfWord((ushort)tdScdmaRXRssiRequest.RFSignalPath);
            ret[9] = HelperFunctions.LsOfWord((ushort)tdScdmaRXRssiRequest.RFSignalPath);
            // Bytes 10-11 take the Int16 form of the timeslot activity.
            ret[10] = HelperFunctions.MsOfWord(tdScdmaRXRssiRequest.TSActivityAsInt16);
            ret[11] = HelperFunctions.LsOfWord(tdScdmaRXRssiRequest.TSActivityAsInt16);
            ret[12] = HelperFunctions.MsOfWord((ushort)tdScdmaRXRssiRequest.IQSelect);
            ret[13] = HelperFunctions.LsOfWord((ushort)tdScdmaRXRssiRequest.IQSelect);
            // Bytes 14-15 complete the 16 bytes set in count.
            ret[14] = HelperFunctions.MsOfWord(tdScdmaRXRssiRequest.ExpectedLevel);
            ret[15] = HelperFunctions.LsOfWord(tdScdmaRXRssiRequest.ExpectedLevel);
            return ret;
        }

        #endregion INta2RequestSubBlockConverter Members
    }
}
