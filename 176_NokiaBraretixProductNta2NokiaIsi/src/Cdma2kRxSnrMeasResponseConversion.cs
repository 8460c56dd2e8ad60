/*
 * Parses a Cdma2k RX SNR measurement response from bytes into a Cdma2kRXSnrResponse. Two-byte
 * words are read in sequence: id, length, status, info, SNR, IQ difference, data count, then that
 * many unsigned data words. A wrong id is traced and raised as InvalidDataException before the
 * later fields are read.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxSnrMeasResponseConversion : INta2ResponseSubblockConverter
    {
        #region Fields

        /// <summary>
        /// Assigned a new trace source on each call.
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
            // Only Cdma2kRXSnrResponse.SUBBLOCK_ID is accepted, and anything else throws.
            if (subblockID != Cdma2kRXSnrResponse.SUBBLOCK_ID)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockID);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockLength = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            short status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            short info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // SNR is at bytes 8-9 and IQ difference at 10-11, both read as signed words.
            short snr = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            short iqd = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            // The count at bytes 12-13 is signed, and a value of zero or less yields an empty Data
            // list.
            short dataCount = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;
            List<ushort> dataList = new List<ushort>();

            for (int i = 0; i < dataCount; i++)
            {
                // Data words start at byte 14. For example, a count of 3 needs bytes up to index
                // 19, and a shorter array throws IndexOutOfRangeException.
                dataList.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            Cdma2kRXSnrResponse response = new Cdma2kRXSnrResponse();
            response.Status = status;
            response.Info = info;
            response.SNR = snr;
            response.IQDifference = iqd;
            response.Data = dataList;
            return response;
        }

        #endregion INta2ResponseSubBlockConverter Members
    }
}
