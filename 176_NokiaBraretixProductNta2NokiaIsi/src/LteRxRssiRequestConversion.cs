namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System;
    using System.IO;
    using System.Reflection;
    using global::Nokia.Connectivity.MessagingU;
    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// Conversion class to convert SubBlock into bytes.
    /// </summary>
    public class LteRxRssiRequestConversion : INta2SubblockConverter
    {
        /// <summary> Proper trace source name for tracing (MarvinTraceSource trace) </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert SubBlock into bytes.
        /// </summary>
        /// <param name="subblock">Subblock info.</param>
        /// <returns>Converted bytes.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // LTE Rx RSSI Request
            var lteRxRssiRequest = subblock as LteRXRssiRequest;
            // The block is a fixed 20 bytes: a 4-byte header, seven 16-bit fields and two padding
            // bytes.
            var bytes = new byte[20];

            // subblock ID
            bytes[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_RSSI_REQ);
            bytes[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_RSSI_REQ);

            // subblock total length
            bytes[2] += HelperFunctions.MsOfWord((ushort)(16 + 4));
            bytes[3] += HelperFunctions.LsOfWord((ushort)(16 + 4));

            // The ID and length are written before this check, but the array is discarded when the
            // input is not an LteRXRssiRequest, because the "as" cast returns null for any other
            // type as well as for null.
            if (lteRxRssiRequest == null)
            {
                throw new ArgumentNullException("lteRxRssiRequest");
            }

            // RF Band
            bytes[4] = HelperFunctions.MsOfWord((ushort)lteRxRssiRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)lteRxRssiRequest.RFBand);

            // DL Channel
            ushort value = Convert.ToUInt16(lteRxRssiRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(value);
            bytes[7] = HelperFunctions.LsOfWord(value);

            // RF Signal Path
            bytes[8] = HelperFunctions.MsOfWord((ushort)(lteRxRssiRequest.RFSignalPath));
            bytes[9] = HelperFunctions.LsOfWord((ushort)(lteRxRssiRequest.RFSignalPath));

            // Bandwidth
            bytes[10] = HelperFunctions.MsOfWord(lteRxRssiRequest.Bandwidth);
            bytes[11] = HelperFunctions.LsOfWord(lteRxRssiRequest.Bandwidth);

            // Sub Frames
            bytes[12] = HelperFunctions.MsOfWord(lteRxRssiRequest.SFActivityAsInt16);
            bytes[13] = HelperFunctions.LsOfWord(lteRxRssiRequest.SFActivityAsInt16);

            // IQ Select
            bytes[14] = HelperFunctions.MsOfWord((ushort)lteRxRssiRequest.IQSelect);
            bytes[15] = HelperFunctions.LsOfWord((ushort)lteRxRssiRequest.IQSelect);

            // Expected level
            bytes[16] = HelperFunctions.MsOfWord(lteRxRssiRequest.ExpectedLevel);
            bytes[17] = HelperFunctions.LsOfWord(lteRxRssiRequest.ExpectedLevel);

            // Padding
            bytes[18] = 0;
            bytes[19] = 0;

            return bytes;
        }
    }
}
