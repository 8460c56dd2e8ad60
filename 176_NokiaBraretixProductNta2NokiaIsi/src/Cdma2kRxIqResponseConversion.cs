/*
 * Reads a Cdma2k RX IQ response subblock from ISI bytes into a Cdma2kRXIQResponse.
 * ToResponseSublock moves through the buffer with one running index and reads two-byte words in
 * this order: id, length, status, info, band, channel, IQ selection and a sample count, then the
 * sample lists. The id is checked first, and a mismatch is logged and thrown as
 * InvalidDataException before any other field is read. The IQ selection decides which sample lists
 * get filled.
 */
using System;
using System.Collections.Generic;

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
    public class Cdma2kRxIqResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// This field is replaced on every call, so it only refers to the trace source made by the
        /// latest parse.
        /// </summary>
        private MarvinTraceSource trace;
        #region INta2ResponseSubblockConverter Members

        public ResponseSubBlock ToResponseSublock( byte[] bytes )
        {
            var currentMethodInfo = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource( currentMethodInfo.DeclaringType.Namespace );
            trace.TraceVerbose( "{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name );
            
            // Every read indexes bytes directly, so a buffer shorter than the fields the count
            // implies throws IndexOutOfRangeException.
            Int32 startIndex = 0;
            // UMsLsToWord gives an unsigned word and MsLsToWord a signed one. The id, length and
            // channel use the unsigned form.
            UInt16 subblockID = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_IQ_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException( "Wrong subblock id reseived" );
            }

            UInt16 Length = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 Status = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 Info = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // Casting to an enum does not check the value, so an unknown band number is passed
            // through unchanged.
            Cdma2kBand RFBand = ( Cdma2kBand )( UInt16 )HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            UInt16 channel = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            IQSelect iqSelect = ( IQSelect )( UInt16 )HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 NumberOfIValues = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            List<Int16> ivalues = new List<Int16>( );
            List<Int16> qvalues = new List<Int16>( );
            if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
            {
                for (int i = 0; i < NumberOfIValues; i++)
                {
                    ivalues.Add( HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] ) );
                    startIndex += 2;
                }
            }
            if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
            {
                for (int i = 0; i < NumberOfIValues; i++)
                {
                    qvalues.Add( HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] ) );
                    startIndex += 2;
                }
            }
            // The channel is passed as decimal text, so the word 283 becomes "283". Status and
            // Info are set after construction.
            Cdma2kRXIQResponse cdma2kRXIqResponse = new Cdma2kRXIQResponse( RFBand, channel.ToString( ), iqSelect, ivalues, qvalues );
            cdma2kRXIqResponse.Status = Status;
            cdma2kRXIqResponse.Info = Info;
            return cdma2kRXIqResponse;
        }

        #endregion
    }
}
