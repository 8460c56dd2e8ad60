/*
 * Parses a GSM receive SNR measurement response subblock from bytes into a GsmRXSnrResponse. It
 * reads 16-bit words in a fixed order from offset 0: id, length, status, info, SNR, IQ difference,
 * a word count, and then that many data words. The id must match TS_SB_NTA_GSM_RX_SNR_MEAS_RESP,
 * or the method throws before reading anything else.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using global::Nokia.Connectivity.MessagingU;
    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    ///  Conversion class to convert bytes into ResponseSubBlock.
    /// </summary>
    public class GsmRxSnrMeasResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary> Proper trace source name for tracing (MarvinTraceSource trace) </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Converts messageBytes into ResponseSubBlock if it was valid
        /// </summary>
        /// <param name="bytes">byte array info.</param>
        /// <returns>ResponseSubBlock SubBlock</returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            // The trace source is rebuilt from the namespace on every call and stored in the
            // field, replacing the previous one.
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            this.trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            int byteIndex = 0;
            // Each word is built from two consecutive bytes by UMsLsToWord or MsLsToWord, and the
            // index moves by 2 after each read. An array shorter than the layout needs raises
            // IndexOutOfRangeException.
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_GSM_RX_SNR_MEAS_RESP)
            {
                // The mismatching id is traced in hex before InvalidDataException is thrown.
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // SubBlock length
            ushort subBlockLenght = HelperFunctions.UMsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            short status = HelperFunctions.MsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            short info = HelperFunctions.MsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            short snr = HelperFunctions.MsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            short iqDiff = HelperFunctions.MsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            // number of data words
            short noOfwords = HelperFunctions.MsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]);
            byteIndex += 2;

            List<ushort> data = new List<ushort>();
            for (int i = 0; i < noOfwords; i++)
            {
                // Data words are read unsigned, unlike the signed status, info, SNR and IQ
                // difference words above.
                data.Add(HelperFunctions.UMsLsToWord(bytes[byteIndex], bytes[byteIndex + 1]));
                byteIndex += 2;
            }

            // The parsed header values and data list are copied onto a new response object, which
            // is returned as the ResponseSubBlock.
            var response = new GsmRXSnrResponse();
            response.Status = status;
            response.Info = info;
            response.Snr = snr;
            response.IqDifference = iqDiff;
            response.Data = data;

            return response;
        }
    }
}
