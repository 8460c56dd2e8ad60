/*
 * Parses an LTE receive RSSI response subblock into an LteRXRssiResponse. After the id check, the
 * response fields are filled directly from consecutive 16-bit words: status, info, band, channel
 * and ten per-subframe RSSI values. A complete subblock therefore spans 32 bytes.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.IO;
    using System.Reflection;
    using global::Nokia.Connectivity.MessagingU;
    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// Conversion class to convert bytes into ResponseSubBlock
    /// </summary>
    public class LteRXRssiResponseConversion : INta2ResponseSubblockConverter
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
            // field.
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int byteCounter = 0;

            // check the id
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // lte rx rssi response should only be received
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_RSSI_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // Bytes 2 and 3 are read into lenght. The fields below are taken at fixed offsets from
            // byte 4 onward.
            ushort lenght = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            // create subblock
            var response = new LteRXRssiResponse();

            response.Status = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // Band is cast through ushort to the LteBand enum, so a word with its top bit set
            // becomes a value above 32767. The channel below is read unsigned.
            response.RFBand = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.Channel = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // RssiSf0 through RssiSf9 occupy bytes 12 through 31, two bytes each in subframe
            // order. An input shorter than 32 bytes raises IndexOutOfRangeException partway
            // through, and no response is returned.
            response.RssiSf0 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf1 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf2 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf3 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf4 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf5 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf6 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf7 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.RssiSf8 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // The final read does not advance byteCounter, as no field follows it.
            response.RssiSf9 = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);

            return response;
        }
    }
}
