/*
 * Turns a Cdma2k RX wait request into a fixed 16-byte ISI subblock. After the id and length header
 * come band, channel, signal path, trigger level and timeout, two bytes each. Two zero bytes then
 * pad the block to 16. ToIsiMessage makes a new trace source, writes the header, checks the input
 * type and fills the payload. Each field is written as its MsOfWord byte followed by its LsOfWord
 * byte.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Service.Messages;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxWaitRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// This field is replaced on every ToIsiMessage call, so it only refers to the latest
        /// call's trace source.
        /// </summary>
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        public byte[] ToIsiMessage( SubBlock subblock )
        {
            var currentMethodInfo = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource( currentMethodInfo.DeclaringType.Namespace );
            trace.TraceVerbose( "{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name );

            // 4 header bytes plus five 2-byte fields is 14. The two padding bytes bring it to 16,
            // the value written into the length field.
            UInt16 SubBlockLength = 16;
            Byte[] dataBytes = new Byte[SubBlockLength];
            // The array starts zeroed, so += stores exactly the helper's byte.
            dataBytes[0] += HelperFunctions.MsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_WAIT_REQ );
            dataBytes[1] += HelperFunctions.LsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_WAIT_REQ );
            dataBytes[2] += HelperFunctions.MsOfWord( SubBlockLength );
            dataBytes[3] += HelperFunctions.LsOfWord( SubBlockLength );

            // A null subblock and a subblock of another type both end in ArgumentNullException,
            // after the header has been written.
            Cdma2kRXWaitRequest cdma2kRXWaitRequest = subblock as Cdma2kRXWaitRequest;
            if (cdma2kRXWaitRequest == null)
                throw new ArgumentNullException( "cdma2kRXWaitRequest" );

            dataBytes[4] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRXWaitRequest.RFBand );
            dataBytes[5] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRXWaitRequest.RFBand );
            // Convert.ToUInt16 throws OverflowException if the channel is below 0 or above 65535.
            UInt16 Channel = Convert.ToUInt16( cdma2kRXWaitRequest.Channel );
            dataBytes[6] = HelperFunctions.MsOfWord( Channel );
            dataBytes[7] = HelperFunctions.LsOfWord( Channel );
            dataBytes[8] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRXWaitRequest.RFSignalPath );
            dataBytes[9] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRXWaitRequest.RFSignalPath );
            // Trigger level and timeout take bytes 10-13, the positions that duration and IQ
            // selection use in the other Cdma2k requests.
            dataBytes[10] = HelperFunctions.MsOfWord( cdma2kRXWaitRequest.TriggerLevel );
            dataBytes[11] = HelperFunctions.LsOfWord( cdma2kRXWaitRequest.TriggerLevel );
            dataBytes[12] = HelperFunctions.MsOfWord( cdma2kRXWaitRequest.Timeout );
            dataBytes[13] = HelperFunctions.LsOfWord( cdma2kRXWaitRequest.Timeout );
            // no use
            dataBytes[14] = 0;
            // The array is already zeroed, so these explicit zeros only make the padding visible
            // in the code.
            dataBytes[15] = 0;
            return dataBytes;
        }

        #endregion
    }
}
