/*
 * Parses a WCDMA receive sync response subblock into a WcdmaRXSyncResponse. It reads two-byte
 * fields for id, length, status, info and point count, followed by that many unsigned 16-bit data
 * words. A subblock id other than TS_SB_NTA_WCDMA_RX_SYNC_RESP is traced and rejected with
 * InvalidDataException. The length field is read only to move past it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxSyncResponseConversion : INta2ResponseSubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Rebuilt on every ToResponseSublock call.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2ResponseSubblockConverter Members
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Read cursor, stepped by 2 per field; the data words begin at offset 10.
            int position = 0;


            //Subblock ID
            ushort isiSubblockId = HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            const int expected = (int)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SYNC_RESP;
            // The id is checked before any later field is decoded, so a mismatched subblock throws
            // without building a result.
            if (isiSubblockId != expected)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, isiSubblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            //Subblock length
            ushort isiSubblockLength = HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            //status
            Int16 status = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            // The two signed words after status are info and then the point count.
            Int16 info = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            Int16 numberOfPoints = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            var data = new List<ushort>();

            // A zero or negative signed count produces an empty Data list. A count larger than the
            // remaining bytes throws IndexOutOfRangeException. Example: a count of 1 reads offsets
            // 10 and 11.
            for (int i = 0; i < numberOfPoints; i++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]));
                position += 2;
            }

            // Built with the parameterless constructor, with Status, Info and Data then set as
            // properties.
            WcdmaRXSyncResponse wcdmaRXSyncResponse = new WcdmaRXSyncResponse();
            wcdmaRXSyncResponse.Status = status;
            wcdmaRXSyncResponse.Info = info;
            wcdmaRXSyncResponse.Data = data;

            return wcdmaRXSyncResponse;
        }
        #endregion
    }
}
