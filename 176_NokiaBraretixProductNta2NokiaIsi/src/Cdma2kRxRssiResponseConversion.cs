/*
 * Reads a Cdma2k RX RSSI response subblock from ISI bytes into a Cdma2kRXRssiResponse.
 * ToResponseSublock checks the id, then reads fixed two-byte words for length, status, info, band,
 * channel and RSSI value, setting each on the response as it goes. A wrong id is logged and thrown
 * as InvalidDataException before the response object is created.
 */
using System;

using Nokia.Braretix.Constants;
using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Service.Messages;
using System.IO;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxRssiResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// This field is replaced on every call, so it only refers to the latest parse's trace
        /// source.
        /// </summary>
        private MarvinTraceSource trace;

        #region INta2ResponseSubblockConverter Members

        public ResponseSubBlock ToResponseSublock( byte[] bytes )
        {
            var currentMethodInfo = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource( currentMethodInfo.DeclaringType.Namespace );
            trace.TraceVerbose( "{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name );

            Int32 startIndex = 0;
            // The id is read as an unsigned word and compared with the expected response id before
            // any other field is read.
            UInt16 subblockID = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_RSSI_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException( "Wrong subblock id reseived" );
            }

            UInt16 Length = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // All offsets are fixed, and the RSSI value sits at bytes 12-13. A buffer shorter than
            // 14 bytes therefore throws IndexOutOfRangeException partway through filling the
            // response.
            Cdma2kRXRssiResponse cdma2kRXRssiResponse = new Cdma2kRXRssiResponse();
            cdma2kRXRssiResponse.Status = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            cdma2kRXRssiResponse.Info = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // Casting to an enum does not check the value, so an unknown band number is kept
            // unchanged.
            cdma2kRXRssiResponse.RFBand = ( Cdma2kBand )( UInt16 )HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            UInt16 Channel = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            // The channel is stored as decimal text, so the word 283 becomes "283".
            cdma2kRXRssiResponse.Channel = Channel.ToString();
            startIndex += 2;
            // The RSSI value is the last field, so the index is not moved past it.
            cdma2kRXRssiResponse.RSSIValue = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            return cdma2kRXRssiResponse;
        }

        #endregion
    }
}
