/*
 * Parses a TD-SCDMA RX gain calibration response into a TdScdmaRXGainCalibResponse. After the id
 * check it reads length, status, info and point count as 16-bit words from consecutive byte pairs.
 * It then reads as many data words as the count declares.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxGainCalibResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            var subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Any other id is traced and rejected with InvalidDataException, so no partial result
            // is built.
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_GAIN_CALIB_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",MethodBase.GetCurrentMethod().DeclaringType.Name,subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Only skipped over; how many data words are read depends on the count, not on this
            // value.
            var lenght = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Example: a count of 4 reads bytes 10–17 as four data words. A byte array ending
            // earlier makes indexing throw IndexOutOfRangeException.
            var numberOfPoints = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var data = new List<ushort>();
            for (var counter = 0; counter < numberOfPoints; counter++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            var returnSubblock = new TdScdmaRXGainCalibResponse();
            returnSubblock.Status = status;
            returnSubblock.Info = info;
            // Length and count are not carried into the result object.
            returnSubblock.Data = data;
            return returnSubblock;
        }
    }
}
