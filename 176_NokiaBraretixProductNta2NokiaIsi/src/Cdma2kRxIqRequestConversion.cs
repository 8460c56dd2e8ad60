/*
 * Turns a Cdma2k RX IQ request into a fixed 16-byte ISI subblock. The subblock starts with a
 * four-byte header holding the subblock id and the length, followed by six two-byte fields copied
 * from the request. ToIsiMessage does all the work: it makes a new trace source, logs the call,
 * fills the header, casts the input and writes the payload. Each field is written as its MsOfWord
 * byte followed by its LsOfWord byte.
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
    public class Cdma2kRxIqRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// This field is replaced on every ToIsiMessage call, so it only refers to the trace source
        /// made by the latest call.
        /// </summary>
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        public byte[] ToIsiMessage( SubBlock subblock )
        {
            var currentMethodInfo = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource( currentMethodInfo.DeclaringType.Namespace );
            trace.TraceVerbose( "{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name );

            // The size is fixed: 4 header bytes plus six 2-byte fields is 16, and the same 16 is
            // written into the length field at bytes 2-3.
            UInt16 SubBlockLength = 16;
            Byte[] dataBytes = new Byte[SubBlockLength];
            // A new byte array starts as all zeros, so += here stores exactly the byte the helper
            // returns.
            dataBytes[0] += HelperFunctions.MsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_IQ_REQ );
            dataBytes[1] += HelperFunctions.LsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_IQ_REQ );
            dataBytes[2] += HelperFunctions.MsOfWord( SubBlockLength );
            dataBytes[3] += HelperFunctions.LsOfWord( SubBlockLength );

            // The header is built before this check. A null subblock and a subblock of another
            // type both make as return null, and both end in ArgumentNullException.
            Cdma2kRXIQRequest cdma2kRxIqRequest = subblock as Cdma2kRXIQRequest;
            if (cdma2kRxIqRequest == null)
                throw new ArgumentNullException( "cdma2kRXIQRequest" );

            dataBytes[4] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRxIqRequest.RFBand );
            dataBytes[5] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRxIqRequest.RFBand );
            // Convert.ToUInt16 throws OverflowException if the channel is below 0 or above 65535.
            UInt16 Channel = Convert.ToUInt16( cdma2kRxIqRequest.Channel );
            dataBytes[6] = HelperFunctions.MsOfWord( Channel );
            dataBytes[7] = HelperFunctions.LsOfWord( Channel );
            dataBytes[8] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRxIqRequest.RFSignalPath );
            dataBytes[9] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRxIqRequest.RFSignalPath );
            dataBytes[10] = HelperFunctions.MsOfWord( cdma2kRxIqRequest.Duration );
            dataBytes[11] = HelperFunctions.LsOfWord( cdma2kRxIqRequest.Duration );
            dataBytes[12] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRxIqRequest.IQSelect );
            dataBytes[13] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRxIqRequest.IQSelect );
            dataBytes[14] = HelperFunctions.MsOfWord( cdma2kRxIqRequest.ExpectedLevel );
            dataBytes[15] = HelperFunctions.LsOfWord( cdma2kRxIqRequest.ExpectedLevel );

            return dataBytes;
        }

        #endregion
    }
}
