/*
 * Parses a TD-SCDMA RX frequency compensation calibration response into a
 * TdScdmaRXFreqCompCalibResponse. A byte index walks through id, length, status, info and point
 * count, then reads one 16-bit data word per point. Unlike the AFC response, no frequency-error
 * word sits between info and the count, so data starts at byte 10.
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
    public class TdscdmaRxFreqCompResponseConversion : INta2ResponseSubblockConverter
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
            // A mismatched id is traced in hex and rejected with InvalidDataException before any
            // other field is parsed.
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_FREQCOMP_CALIB_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",MethodBase.GetCurrentMethod().DeclaringType.Name,subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Consumed only to advance index. The loop below is bounded by the count word instead.
            var lenght = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Example: a count of 2 reads bytes 10–13 as two words. If the array is shorter than
            // the count requires, indexing throws IndexOutOfRangeException.
            var numberOfPoints = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var data = new List<ushort>();
            for (var counter = 0; counter < numberOfPoints; counter++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            var returnSubblock = new TdScdmaRXFreqCompCalibResponse();
            returnSubblock.Status = status;
            returnSubblock.Info = info;
            // The length and count words are dropped; callers see only status, info and the data
            // list.
            returnSubblock.Data = data;
            return returnSubblock;
        }
    }
}
