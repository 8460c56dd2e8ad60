/*
 * Parses an RX sync response subblock from big-endian ISI bytes into a Cdma2kRXSyncResponse. The
 * identifier must match the RX sync response id, otherwise it is traced in hex and
 * InvalidDataException is thrown. After skipping the length word, it reads signed status and info,
 * a signed result count, and that many unsigned 16-bit results into a list. Reading stops after
 * the last result, and a buffer too short for the implied fields raises IndexOutOfRangeException.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxSyncResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToResponseSublock call and named after the declaring
        /// type's namespace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// convert to cdma2k response subblock class from isi message
        /// </summary>
        /// <param name="bytes">isi message bytes</param>
        /// <returns></returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            //convert byte array to isi structure
            //check subblock id

            int index = 0;

            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Only the RX sync response identifier is accepted; on a mismatch no response object
            // is built.
            if (subblockId != (ushort)SubBlockIdentifier.CDMA2K_RX_SYNC_RESP_ID)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            #region get members of isi structure

            short status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;

            short info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;


            // The signed count controls the loop below. A negative value, meaning a raw word of
            // 0x8000 or more, gives an empty result list, while a count of 2 reads bytes 10 to 13.
            short powersize = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;

            List<ushort> powerresults = new List<ushort>();

            // Each result is read unsigned, so 0xFFFF becomes 65535 rather than -1.
            for (int i = 0; i < powersize; ++i)
            {
                powerresults.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }
            #endregion 

            Cdma2kRXSyncResponse cdma2kRxSyncResponse = new Cdma2kRXSyncResponse();
            //set members to cdma2k subblock
            cdma2kRxSyncResponse.Status = status;
            cdma2kRxSyncResponse.Info = info;
            cdma2kRxSyncResponse.Data = powerresults;
            return cdma2kRxSyncResponse;
        }
    }
}
