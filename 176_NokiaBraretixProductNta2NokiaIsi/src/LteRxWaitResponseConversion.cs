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
    public class LteRXWaitResponseConversion : INta2ResponseSubblockConverter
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
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int byteCounter = 0;

            // check the id
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // lte rx wait response should only be received
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_WAIT_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            // The length is ignored. The parser always reads six words, 12 bytes from offset 0,
            // and a shorter array throws IndexOutOfRangeException.
            ushort lenght = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            // create subblock
            var response = new LteRXWaitResponse();

            response.Status = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // The band is read signed and recast to ushort so the full 16-bit range maps onto
            // LteBand.
            response.RFBand = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // The signed RSSI value is the last field, so the counter is not advanced.
            response.RSSIValue = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);

            return response;
        }
    }
}
