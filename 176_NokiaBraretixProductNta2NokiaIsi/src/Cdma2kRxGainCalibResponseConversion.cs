/*
 * Parses a Cdma2k RX gain calibration response from bytes into a Cdma2kRXGainCalibResponse. It
 * reads two-byte big-field words from the start of the array in this order: id, length, status,
 * info, a data count, then that many unsigned data words. If the id does not match, it is traced
 * as an error and InvalidDataException is thrown before any later field is read.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxGainCalibResponseConversion : INta2ResponseSubblockConverter
    {
        #region Fields

        /// <summary>
        /// Assigned anew on each ToResponseSublock call, so no state survives between calls.
        /// </summary>
        private MarvinTraceSource trace;

        #endregion Fields

        #region INta2ResponseSubBlockConverter Members

        /// <inheritdoc />
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            int index = 0;
            ushort subblockID = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Any id other than Cdma2kRXGainCalibResponse.SUBBLOCK_ID stops parsing here.
            if (subblockID != Cdma2kRXGainCalibResponse.SUBBLOCK_ID)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockLength = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // Status and info are read as signed words, unlike the id and the data values.
            short status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            short info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The count is signed, so zero or a negative value leaves Data empty. With a count of
            // 2, the data words come from bytes 10-11 and 12-13.
            short dataCount = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            List<ushort> dataList = new List<ushort>();

            for (int i = 0; i < dataCount; i++)
            {
                // If the array is shorter than 10 + 2 × count bytes, parsing ends with
                // IndexOutOfRangeException.
                dataList.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            Cdma2kRXGainCalibResponse response = new Cdma2kRXGainCalibResponse();
            response.Status = status;
            response.Info = info;
            response.Data = dataList;
            return response;
        }

        #endregion INta2ResponseSubBlockConverter Members
    }
}
