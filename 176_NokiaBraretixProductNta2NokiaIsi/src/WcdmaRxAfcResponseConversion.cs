/*
 * Reads a WCDMA RX AFC calibration response subblock from ISI bytes into a
 * WcdmaRXAfcCalibResponse. ToResponseSublock checks the id, then reads fixed words for length,
 * status, info, frequency error, RSSI in dBm and a value count, followed by that many data words.
 * A wrong id is logged and thrown as InvalidDataException. All fields are read into locals first
 * and only then copied onto the new response.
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
    public class WcdmaRxAfcResponseConversion : INta2ResponseSubblockConverter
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
            // The id is read as an unsigned word and compared with the AFC calibration response id
            // before any other field is read.
            UInt16 subblockID = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            if (subblockID != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_AFC_CALIB_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException( "Wrong subblock id reseived" );
            }
            UInt16 Length = HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // Status, info, frequency error, RSSI and the count are read as signed words.
            Int16 Status = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 Info = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 FrequencyError = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            Int16 RSSI_dBm = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // The count decides how many words follow, and a zero or negative count gives an empty
            // list. For example, a count of 3 reads bytes 14-19, so the buffer must be at least 20
            // bytes or IndexOutOfRangeException is thrown.
            Int16 NumberOfRSSIValues = HelperFunctions.MsLsToWord( bytes[startIndex], bytes[startIndex + 1] );
            startIndex += 2;
            // The data words are read unsigned, unlike the signed header fields before them.
            List<UInt16> DataValue = new List<ushort>( );
            for (int i = 0; i < NumberOfRSSIValues; i++)
            {
                DataValue.Add( HelperFunctions.UMsLsToWord( bytes[startIndex], bytes[startIndex + 1] ) );
                startIndex += 2;
            }
            // The response is filled only after every read has succeeded, so a short buffer never
            // produces a partly filled object.
            WcdmaRXAfcCalibResponse afcCalibResponse = new WcdmaRXAfcCalibResponse();
            afcCalibResponse.Status = Status;
            afcCalibResponse.Info = Info;
            afcCalibResponse.FrequencyError = FrequencyError;
            afcCalibResponse.RSSI_dBm = RSSI_dBm;
            afcCalibResponse.Data = DataValue;
            return afcCalibResponse;
        }

        #endregion
    }
}
