/*
 * Serializes a TX align request into a fixed 12-byte ISI subblock. The subblock holds the
 * identifier and length header, then band, channel, duration and config pattern as 16-bit words,
 * most significant byte first. There is no null check here, so a null subblock fails at the first
 * property read with NullReferenceException, and a subblock of another type makes the cast throw.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToIsiMessage call and named after the declaring type's
        /// namespace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// convert to isi message from cdma request subblock class
        /// </summary>
        /// <param name="subblock">subblock</param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            Cdma2kTXAlignRequest isiStruct = (Cdma2kTXAlignRequest)subblock;

            // A 4-byte header plus four 2-byte fields gives 12, which is also written as the
            // length in bytes 2 and 3.
            ushort length = 12;
            byte[] bytes = new byte[length];

            bytes[0] = HelperFunctions.MsOfWord((ushort)SubBlockIdentifier.CDMA2K_TX_SET_DAC_REQ_ID);
            bytes[1] = HelperFunctions.LsOfWord((ushort)SubBlockIdentifier.CDMA2K_TX_SET_DAC_REQ_ID);
            bytes[2] = HelperFunctions.MsOfWord(length);
            bytes[3] = HelperFunctions.LsOfWord(length);
            bytes[4] = HelperFunctions.MsOfWord((ushort)isiStruct.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)isiStruct.RFBand);
            // Convert.ToUInt16 throws if the channel cannot be represented in 0 to 65535.
            ushort channelNumber = System.Convert.ToUInt16(isiStruct.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channelNumber);
            bytes[7] = HelperFunctions.LsOfWord(channelNumber);
            bytes[8] = HelperFunctions.MsOfWord(isiStruct.Duration);
            bytes[9] = HelperFunctions.LsOfWord(isiStruct.Duration);
            bytes[10] = HelperFunctions.MsOfWord(isiStruct.ConfigPattern);
            bytes[11] = HelperFunctions.LsOfWord(isiStruct.ConfigPattern);

            return bytes;
        }
    }
}
