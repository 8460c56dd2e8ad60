/*
 * Parses a TD-SCDMA RX sync response into a TdScdmaRXSyncResponse. It checks the id, then reads
 * length, status, info and point count as 16-bit words from byte pairs. Finally it reads one data
 * word per point, starting at byte 10.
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
    /// Converts TD-SCDMA RX sync response subblock
    /// </summary>
    public class TdscdmaRxSyncResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            var subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index+1]);
            index += 2;
            // A wrong id is logged in hex and rejected with InvalidDataException before any other
            // field is read.
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_SYNC_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",MethodBase.GetCurrentMethod().DeclaringType.Name,subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Read only so that index moves past it; the data loop ignores this length.
            var lenght = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Example: a count of 2 reads bytes 10–13 as two words. If fewer bytes are present,
            // indexing throws IndexOutOfRangeException.
            var numberOfPoints = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            var data = new List<ushort>();
            for (var counter = 0; counter < numberOfPoints; counter++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            var returnSubblock = new TdScdmaRXSyncResponse();
            returnSubblock.Status = status;
            returnSubblock.Info = info;
            // Only status, info and the data list are kept in the result.
            returnSubblock.Data = data;
            return returnSubblock;
        }
    }
}
