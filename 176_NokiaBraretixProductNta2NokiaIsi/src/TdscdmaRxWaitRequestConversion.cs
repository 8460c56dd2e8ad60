/*
 * Builds a fixed 16-byte TD-SCDMA RX wait request subblock. The header holds the id and the length
 * 16. It is followed by band, channel, signal path, trigger level and timeout as two bytes each,
 * and then two zero bytes that fill the 16.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// This class converts the TdScdma RX-wait request subblock to bytes.
    /// </summary>
    public class TdscdmaRxWaitRequestConversion : INta2SubblockConverter
    {
        #region Fields

        /// <summary>
        /// Replaced with a new trace source on every call.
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
            // The length is a constant 16 and is written into bytes 2 and 3.
            ushort count = 16;
            byte[] ret = new byte[count];
            // Because new arrays are zeroed, adding into these bytes gives the same result as
            // assigning them.
            ret[0] += HelperFunctions.MsOfWord(TdScdmaRXWaitRequest.SUBBLOCK_ID);
            ret[1] += HelperFunctions.LsOfWord(TdScdmaRXWaitRequest.SUBBLOCK_ID);
            ret[2] += HelperFunctions.MsOfWord(count);
            ret[3] += HelperFunctions.LsOfWord(count);
            // A null subblock is caught by the check below, and a subblock of another type throws
            // InvalidCastException at the cast.
            TdScdmaRXWaitRequest tdScdmaRXWaitRequest = (TdScdmaRXWaitRequest)subblock;
            if (tdScdmaRXWaitRequest == null)
            {
                throw new ArgumentNullException("tdScdmaRXWaitRequest");
            }
            ret[4] = HelperFunctions.MsOfWord((ushort)tdScdmaRXWaitRequest.RFBand);
            ret[5] = HelperFunctions.LsOfWord((ushort)tdScdmaRXWaitRequest.RFBand);
            // For numeric input, Convert.ToUInt16 throws OverflowException when Channel falls
            // outside the ushort range.
            ushort tdScdmaRXWaitRequestChan = Convert.ToUInt16(tdScdmaRXWaitRequest.Channel);
            ret[6] = HelperFunctions.MsOfWord(tdScdmaRXWaitRequestChan);
            ret[7] = HelperFunctions.LsOfWord(tdScdmaRXWaitRequestChan);
            ret[8] = HelperFunctions.MsOfWord((ushort)tdScdmaRXWaitRequest.RFSignalPath);
            ret[9] = HelperFunctions.LsOfWord((ushort)tdScdmaRXWaitRequest.RFSignalPath);
            // Trigger level goes in bytes 10-11 and timeout in bytes 12-13.
            ret[10] = HelperFunctions.MsOfWord(tdScdmaRXWaitRequest.TriggerLevel);
            ret[11] = HelperFunctions.LsOfWord(tdScdmaRXWaitRequest.TriggerLevel);
            ret[12] = HelperFunctions.MsOfWord(tdScdmaRXWaitRequest.Timeout);
            ret[13] = HelperFunctions.LsOfWord(tdScdmaRXWaitRequest.Timeout);
            byte btemp;
            // Bytes 14 and 15 are set to zero, which pads the subblock to the 16 bytes stated in
            // the header.
            btemp = 0;
            ret[14] = btemp;
            btemp = 0;
            ret[15] = btemp;
            return ret;
        }

        #endregion INta2RequestSubBlockConverter Members
    }
}
