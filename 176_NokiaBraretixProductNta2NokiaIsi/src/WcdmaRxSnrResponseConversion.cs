/*
 * Reads a WCDMA RX SNR measurement response subblock from ISI bytes into a WcdmaRXSnrResponse.
 * ToResponseSublock checks the id, then reads fixed words for length, status, info, SNR, IQ
 * difference and a value count, followed by that many data words. A wrong id is logged and thrown
 * as InvalidDataException. All values are read into locals and then copied onto the new response.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Nokia.Braretix.Constants;
using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Service.Messages;
using System.IO;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxSnrResponseConversion : INta2ResponseSubblockConverter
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
            // The id is read as an unsigned word and must match the SNR measurement response id
            // before any other field is read.
            UInt16 subblockID = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SNR_MEAS_RESP)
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
            // SNR and IQ difference are read as signed words at bytes 8-9 and 10-11.
            Int16 SNR = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 IqDifference = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // The count decides how many data words follow, and a zero or negative count leaves
            // the list empty. For example, a count of 5 reads bytes 14-23, so a buffer under 24
            // bytes throws IndexOutOfRangeException.
            Int16 NumberOfSNRValues = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // The data words are read unsigned, while the header fields before them are signed.
            List<UInt16> DataValue = new List<ushort>( );
            for (int i = 0; i < NumberOfSNRValues; i++)
            {
                DataValue.Add( HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] ) );
                startIndex += 2;
            }
            // The response is created only after every read has succeeded, so a short buffer never
            // produces a partly filled object.
            WcdmaRXSnrResponse wcdmaRxSnrResponse = new WcdmaRXSnrResponse();
            wcdmaRxSnrResponse.Status = Status;
            wcdmaRxSnrResponse.Info = Info;
            wcdmaRxSnrResponse.SNR = SNR;
            wcdmaRxSnrResponse.IqDifference = IqDifference;
            wcdmaRxSnrResponse.Data = DataValue;
            return wcdmaRxSnrResponse;
        }

        #endregion
    }
}
