/*
 * Parses a TX align response subblock into a Cdma2kTXAlignResponse. It checks the big-endian
 * identifier, traces and throws InvalidDataException on a mismatch, and skips the length word. It
 * then reads signed status and info, a signed count, and that many unsigned 16-bit results. Unlike
 * the RX response converters, the result list is handed to the response constructor, and status
 * and info are set afterwards. A buffer shorter than the implied fields raises
 * IndexOutOfRangeException.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxAlignResponseConversion : INta2ResponseSubblockConverter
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

            // Any identifier other than the TX DAC-set response id is rejected before further
            // fields are read.
            if (subblockId != (ushort)SubBlockIdentifier.CDMA2K_TX_SET_DAC_RESP_ID)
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


            // The count is signed, so a raw value of 0x8000 or more yields no results. A count of
            // 4 consumes bytes 10 to 17.
            short powersize = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;

            List<ushort> powerresults = new List<ushort>();

            for (int i = 0; i < powersize; ++i)
            {
                powerresults.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }
            #endregion

            // The result list goes in through the constructor, while Status and Info are assigned
            // on the new object afterwards.
            Cdma2kTXAlignResponse cdma2kTxAlignResponse = new Cdma2kTXAlignResponse(powerresults);
            //set members to cdma2k subblock
            cdma2kTxAlignResponse.Status = status;
            cdma2kTxAlignResponse.Info = info;

            return cdma2kTxAlignResponse;
        }
    }
}
