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
    public class LteRxIqRequestConversion : INta2SubblockConverter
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

            // LTE Rx Iq Request
            var lteRxIqRequest = subblock as LteRXIqRequest;
            // The layout is identical to the RSSI request, with subframes and expected level, and
            // differs only in the subblock ID.
            var bytes = new byte[20];

            // subblock ID
            bytes[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_IQ_REQ);
            bytes[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_IQ_REQ);

            // subblock total length
            bytes[2] += HelperFunctions.MsOfWord((ushort)(16 + 4));
            bytes[3] += HelperFunctions.LsOfWord((ushort)(16 + 4));

            // A null input or one of the wrong type both throw here, and the header bytes written
            // above are discarded.
            if (lteRxIqRequest == null)
            {
                throw new ArgumentNullException("lteRXIqRequest");
            }

            // RF Band
            bytes[4] = HelperFunctions.MsOfWord((ushort)lteRxIqRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)lteRxIqRequest.RFBand);

            // DL Channel
            ushort value = Convert.ToUInt16(lteRxIqRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(value);
            bytes[7] = HelperFunctions.LsOfWord(value);

            // RF Signal Path
            bytes[8] = HelperFunctions.MsOfWord((ushort)(lteRxIqRequest.RFSignalPath));
            bytes[9] = HelperFunctions.LsOfWord((ushort)(lteRxIqRequest.RFSignalPath));

            // Bandwidth
            bytes[10] = HelperFunctions.MsOfWord(lteRxIqRequest.Bandwidth);
            bytes[11] = HelperFunctions.LsOfWord(lteRxIqRequest.Bandwidth);

            // Sub Frames
            bytes[12] = HelperFunctions.MsOfWord(lteRxIqRequest.SFActivityAsInt16);
            bytes[13] = HelperFunctions.LsOfWord(lteRxIqRequest.SFActivityAsInt16);

            // IQ Select
            bytes[14] = HelperFunctions.MsOfWord((ushort)lteRxIqRequest.IQSelect);
            bytes[15] = HelperFunctions.LsOfWord((ushort)lteRxIqRequest.IQSelect);

            // Expected level
            bytes[16] = HelperFunctions.MsOfWord(lteRxIqRequest.ExpectedLevel);
            bytes[17] = HelperFunctions.LsOfWord(lteRxIqRequest.ExpectedLevel);

            // Padding
            bytes[18] = 0;
            bytes[19] = 0;

            return bytes;
        }
    }
}
