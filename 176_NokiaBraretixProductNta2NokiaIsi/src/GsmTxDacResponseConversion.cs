/*
 * Parses a GSM transmit DAC response subblock into a GsmTXDacResponse. After the subblock id check
 * it reads status, info, band and channel as 16-bit words from byte 4, in that fixed order, and
 * stores them on the response. Nothing past byte 11 is read, and an array shorter than 12 bytes
 * throws IndexOutOfRangeException.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.IO;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// This class represents Gsm Tx Dac Response Conversion.
    /// </summary>
    public class GsmTxDacResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Replaced on each call, then used for the entry log and the wrong-id error.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Isi message to response subblock.
        /// </summary>
        /// <param name="bytes">Isi message as bytes.</param>
        /// <returns>Returns converted subblock.</returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            
            int offset = 0;
            ushort sb_id = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            offset += sizeof(ushort);

            // A mismatched id is logged in hex and raised as InvalidDataException before any field
            // is parsed.
            if (sb_id != (ushort)SubblockIdsShared.TS_SB_NTA_GSM_TX_DAC_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, sb_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            GsmTXDacResponse rsp = new GsmTXDacResponse();

            // Status and info are signed 16-bit values from MsLsToWord.
            rsp.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            rsp.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            // Read as a signed word and cast through ushort, so the raw 16 bits reach the enum
            // unchanged, including values that match no named band.
            rsp.RFBand = (GsmBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            // Channel is read unsigned (0 to 65535) and is the last field, so offset is not
            // advanced.
            rsp.Channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            return rsp;
        }
    }
}
