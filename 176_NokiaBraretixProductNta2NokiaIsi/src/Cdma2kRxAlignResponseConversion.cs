/*
 * Parses an RX align response subblock from big-endian ISI bytes into a Cdma2kRXAlignResponse. It
 * reads the 2-byte identifier, traces any other value in hex and rejects it with
 * InvalidDataException, and steps over the length word. It then reads signed status and info
 * words, a signed count, and that many unsigned 2-byte results. Bytes past the last result are not
 * examined, and a buffer shorter than the fields it implies raises IndexOutOfRangeException.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxAlignResponseConversion : INta2ResponseSubblockConverter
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

            // index advances two bytes per field, in the order id, length, status, info, count,
            // results; each read depends on the earlier fields keeping that layout.
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            if (subblockId != (ushort)SubBlockIdentifier.CDMA2K_RX_AGL_RESP_ID)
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


            // The count is read as signed, so a value of 0x8000 or more comes out negative and the
            // loop adds no results. For example, a count of 3 reads bytes 10 to 15 as three
            // results.
            short powersize = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;

            List<ushort> powerresults = new List<ushort>();

            for (int i = 0; i < powersize; ++i)
            {
                powerresults.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }
            #endregion
            Cdma2kRXAlignResponse cdma2kRXAlignResponse = new Cdma2kRXAlignResponse();
            //set members to cdma2k subblock
            cdma2kRXAlignResponse.Status = status;
            cdma2kRXAlignResponse.Info = info;
            cdma2kRXAlignResponse.Data = powerresults;

            return cdma2kRXAlignResponse;
        }
    }
}
