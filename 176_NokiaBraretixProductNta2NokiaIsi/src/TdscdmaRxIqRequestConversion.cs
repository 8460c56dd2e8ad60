/*
 * Builds a fixed 16-byte TD-SCDMA RX IQ request subblock. The first four bytes hold the subblock
 * id and the length 16. These are followed by six two-byte fields: band, channel, signal path,
 * timeslot activity, IQ select and expected level, each with the MsOfWord byte first.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// This class converts the TdScdma RxIq-request subblock to bytes.
    /// </summary>
    public class TdscdmaRxIqRequestConversion : INta2SubblockConverter
    {
        #region Fields

        /// <summary>
        /// Replaced by a new trace source whenever ToIsiMessage runs.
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
            // The size is fixed at 16 bytes and does not depend on the request contents.
            ushort count = 16;
            byte[] ret = new byte[count];
            // ret starts as all zeros, so += here stores the same value a plain assignment would.
            ret[0] += HelperFunctions.MsOfWord(TdScdmaRXIqRequest.SUBBLOCK_ID);
            ret[1] += HelperFunctions.LsOfWord(TdScdmaRXIqRequest.SUBBLOCK_ID);
            ret[2] += HelperFunctions.MsOfWord(count);
            ret[3] += HelperFunctions.LsOfWord(count);
            // A null subblock passes the cast and is caught by the check below, while a non-null
            // subblock of another type throws InvalidCastException.
            TdScdmaRXIqRequest tdScdmaRXIqRequest = (TdScdmaRXIqRequest)subblock;
            if (tdScdmaRXIqRequest == null)
            {
                throw new ArgumentNullException("tdScdmaRXIqRequest");
            }
            ret[4] = HelperFunctions.MsOfWord((ushort)tdScdmaRXIqRequest.RFBand);
            ret[5] = HelperFunctions.LsOfWord((ushort)tdScdmaRXIqRequest.RFBand);
            // For numeric input, Convert.ToUInt16 throws OverflowException when Channel is outside
            // 0 to 65535.
            ushort tdScdmaRXIqRequestChan = Convert.ToUInt16(tdScdmaRXIqRequest.Channel);
            ret[6] = HelperFunctions.MsOfWord(tdScdmaRXIqRequestChan);
            ret[7] = HelperFunctions.LsOfWord(tdScdmaRXIqRequestChan);
            ret[8] = HelperFunctions.MsOfWord((ushort)tdScdmaRXIqRequest.RFSignalPath);
            ret[9] = HelperFunctions.LsOfWord((ushort)tdScdmaRXIqRequest.RFSignalPath);
            // Timeslot activity is sent through its Int16 form in bytes 10-11.
            ret[10] = HelperFunctions.MsOfWord(tdScdmaRXIqRequest.TSActivityAsInt16);
            ret[11] = HelperFunctions.LsOfWord(tdScdmaRXIqRequest.TSActivityAsInt16);
            ret[12] = HelperFunctions.MsOfWord((ushort)tdScdmaRXIqRequest.IQSelect);
            ret[13] = HelperFunctions.LsOfWord((ushort)tdScdmaRXIqRequest.IQSelect);
            // Expected level fills the last two bytes, 14 and 15.
            ret[14] = HelperFunctions.MsOfWord(tdScdmaRXIqRequest.ExpectedLevel);
            ret[15] = HelperFunctions.LsOfWord(tdScdmaRXIqRequest.ExpectedLevel);
            return ret;
        }

        #endregion INta2RequestSubBlockConverter Members
    }
}
