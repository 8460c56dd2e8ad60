/*
 * Turns a Cdma2k RX RSSI request into a fixed 16-byte ISI subblock. The layout matches the IQ
 * request: a header with subblock id and length, then band, channel, signal path, duration, IQ
 * selection and expected level, two bytes each. ToIsiMessage makes a new trace source, writes the
 * header, checks the input type and fills the payload in that order. Each field is written as its
 * MsOfWord byte followed by its LsOfWord byte.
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
    public class Cdma2kRxRssiRequestConversion : INta2SubblockConverter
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

            // 4 header bytes plus six 2-byte fields is 16. This one value sets both the array size
            // and the length field.
            UInt16 SubBlockLength = 16;
            Byte[] dataBytes = new Byte[SubBlockLength];
            // The array starts zeroed, so += stores exactly the helper's byte.
            dataBytes[0] += HelperFunctions.MsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_RSSI_REQ );
            dataBytes[1] += HelperFunctions.LsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_RSSI_REQ );
            dataBytes[2] += HelperFunctions.MsOfWord( SubBlockLength );
            dataBytes[3] += HelperFunctions.LsOfWord( SubBlockLength );

            // A null subblock and a subblock of another type both make this null and end in
            // ArgumentNullException, after the header has already been filled.
            Cdma2kRXRssiRequest cdma2kRXRssiRequest = subblock as Cdma2kRXRssiRequest;
            if (cdma2kRXRssiRequest == null)
                throw new ArgumentNullException( "cdma2kRXRssiRequest" );

            dataBytes[4] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRXRssiRequest.RFBand );
            dataBytes[5] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRXRssiRequest.RFBand );
            // Convert.ToUInt16 throws OverflowException if the channel is below 0 or above 65535.
            UInt16 Channel = Convert.ToUInt16( cdma2kRXRssiRequest.Channel );
            dataBytes[6] = HelperFunctions.MsOfWord( Channel );
            dataBytes[7] = HelperFunctions.LsOfWord( Channel );
            dataBytes[8] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRXRssiRequest.RFSignalPath );
            dataBytes[9] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRXRssiRequest.RFSignalPath );
            dataBytes[10] = HelperFunctions.MsOfWord( cdma2kRXRssiRequest.Duration );
            dataBytes[11] = HelperFunctions.LsOfWord( cdma2kRXRssiRequest.Duration );
            // IQSelect is sent as a word even though this request measures RSSI, so it keeps the
            // same position as in the IQ request.
            dataBytes[12] = HelperFunctions.MsOfWord( ( UInt16 )cdma2kRXRssiRequest.IQSelect );
            dataBytes[13] = HelperFunctions.LsOfWord( ( UInt16 )cdma2kRXRssiRequest.IQSelect );
            dataBytes[14] = HelperFunctions.MsOfWord( cdma2kRXRssiRequest.ExpectedLevel );
            dataBytes[15] = HelperFunctions.LsOfWord( cdma2kRXRssiRequest.ExpectedLevel );

            return dataBytes;
        }

        #endregion
    }
}
