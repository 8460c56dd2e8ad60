/*
 * Parses a TD-SCDMA RX AFC calibration response subblock from raw bytes into a
 * TdScdmaRXAfcCalibResponse. A running index reads the fields in order: id, length, status, info,
 * frequency error and point count. It then reads one 16-bit data word per point, each built from
 * two consecutive bytes.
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
    /// <summary>
    /// Converts TD-SCDMA RX Automatic Frequency Correction Calibration response sublock
    /// </summary>
    public class TdscdmaRxAfcCalibResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            // The id is checked before anything else is read. Any other id is traced in hex and
            // rejected with InvalidDataException.
            var subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_AFC_CALIB_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",MethodBase.GetCurrentMethod().DeclaringType.Name,subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Read only to move index past it. The data loop below is bounded by the point count,
            // not by this length.
            var lenght = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var frequencyError = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Example: a count of 3 makes the loop read bytes 12–17 as three words. Bytes after
            // the last word are ignored. An array too short for the stated count makes indexing
            // throw IndexOutOfRangeException.
            var numberOfPoints = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var data = new List<ushort>();
            for (var counter = 0; counter < numberOfPoints; counter++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            var returnSubblock = new TdScdmaRXAfcCalibResponse();
            returnSubblock.Status = status;
            returnSubblock.Info = info;
            returnSubblock.FrequencyError = frequencyError;
            // Only status, info, frequency error and the data list reach the result; the length
            // and count words are not stored.
            returnSubblock.Data = data;
            return returnSubblock;
        }
    }
}
