/*
 * Parses a GSM transmit PCL response subblock into a GsmTXPclResponse. It uses the same layout as
 * the DAC response: id check, length word, then status, info, band and channel as 16-bit words
 * from byte 4. A wrong id is traced and thrown as InvalidDataException before any field is read,
 * and an array shorter than 12 bytes throws IndexOutOfRangeException.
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
    /// This class represents Gsm Tx Pcl Response Conversion.
    /// </summary>
    public class GsmTxPclResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Replaced on each call, then used for the entry log and the wrong-id error.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Isi message to response subblock.
        /// </summary>
        /// <param name="bytes">Isi response subblock as bytes.</param>
        /// <returns> Response subblock.</returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Counts the bytes consumed. Each field advances it by two, so it reaches 10 before
            // the channel is read.
            int offset = 0;
            ushort sb_id = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            offset += sizeof(ushort);

            if (sb_id != (ushort)SubblockIdsShared.TS_SB_NTA_GSM_TX_PCL_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, sb_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            GsmTXPclResponse rsp = new GsmTXPclResponse();

            // Status and info are signed 16-bit values.
            rsp.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            rsp.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            // Cast through ushort so the raw 16 bits become the band enum value, named or not.
            rsp.RFBand = (GsmBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            // Channel is the last field, so the offset is not advanced afterwards.
            rsp.Channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            return rsp;
        }
    }
}
