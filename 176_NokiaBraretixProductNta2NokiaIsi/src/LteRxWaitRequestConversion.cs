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
    public class LteRxWaitRequestConversion : INta2SubblockConverter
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

            // LTE Rx Wait Request
            var lteRxWaitRequest = subblock as LteRXWaitRequest;
            // The block is a fixed 20 bytes with the same header and padding layout as the RSSI
            // request, but with a different ID and with trigger level and timeout in place of
            // subframes and expected level.
            var bytes = new byte[20];

            // subblock ID
            bytes[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_WAIT_REQ);
            bytes[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_WAIT_REQ);

            // subblock total length
            bytes[2] += HelperFunctions.MsOfWord((ushort)(16 + 4));
            bytes[3] += HelperFunctions.LsOfWord((ushort)(16 + 4));

            // The "as" cast yields null for input of the wrong type as well as for null, and
            // either case throws here after the header bytes are already written.
            if (lteRxWaitRequest == null)
            {
                throw new ArgumentNullException("lteRxRssiRequest");
            }

            // RF Band
            bytes[4] = HelperFunctions.MsOfWord((ushort)lteRxWaitRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)lteRxWaitRequest.RFBand);

            // DL Channel
            ushort value = Convert.ToUInt16(lteRxWaitRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(value);
            bytes[7] = HelperFunctions.LsOfWord(value);

            // RF Signal Path
            bytes[8] = HelperFunctions.MsOfWord((ushort)(lteRxWaitRequest.RFSignalPath));
            bytes[9] = HelperFunctions.LsOfWord((ushort)(lteRxWaitRequest.RFSignalPath));

            // Bandwidth
            bytes[10] = HelperFunctions.MsOfWord(lteRxWaitRequest.Bandwidth);
            bytes[11] = HelperFunctions.LsOfWord(lteRxWaitRequest.Bandwidth);

            // IQ Select
            bytes[12] = HelperFunctions.MsOfWord((ushort)lteRxWaitRequest.IQSelect);
            bytes[13] = HelperFunctions.LsOfWord((ushort)lteRxWaitRequest.IQSelect);

            // Trigger Level
            bytes[14] = HelperFunctions.MsOfWord(lteRxWaitRequest.TriggerLevel);
            bytes[15] = HelperFunctions.LsOfWord(lteRxWaitRequest.TriggerLevel);

            // Timeout
            bytes[16] = HelperFunctions.MsOfWord(lteRxWaitRequest.Timeout);
            bytes[17] = HelperFunctions.LsOfWord(lteRxWaitRequest.Timeout);

            // Padding
            bytes[18] = 0;
            bytes[19] = 0;

            return bytes;
        }
    }
}
