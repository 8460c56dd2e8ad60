/*
 * Builds the fixed 16-byte request subblock for a GSM receive alignment from a GsmRXAlignRequest.
 * It writes a four-byte header of subblock id and total length, then six 16-bit fields, each as
 * the MsOfWord byte followed by the LsOfWord byte. The only state is a trace source, which each
 * call replaces before logging its entry.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// This class represents Gsm Rx Align Request Conversion.
    /// </summary>
    public class GsmRxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Re-created from the declaring type's namespace on every ToIsiMessage call, so it carries
        /// nothing between calls, and concurrent calls on one instance overwrite it.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Subblock to Isi Message.
        /// </summary>
        /// <param name="subblock">Subblock as parameter.</param>
        /// <returns>Returns converted subblock from byte array.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Total size in bytes, header included: 4 header bytes plus six two-byte fields.
            ushort msgSize = 16;

            byte[] Bytes = new byte[msgSize];

            // The new array is zero-filled, so += here stores the same value as plain assignment
            // would.
            Bytes[0] += HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_ALIGN_REQ);
            Bytes[1] += HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_ALIGN_REQ);
            Bytes[2] += HelperFunctions.MsOfWord(msgSize);
            Bytes[3] += HelperFunctions.LsOfWord(msgSize);

            // A subblock of any other type, or null, gives null here and ends in an
            // ArgumentNullException, which discards the header bytes already written.
            var gsmRxAlignRequest = subblock as GsmRXAlignRequest;
            if (gsmRxAlignRequest == null)
            {
                throw new ArgumentNullException("lteRxAlignRequest");
            }

            var rfband = gsmRxAlignRequest.RFBand;
            Bytes[4] = HelperFunctions.MsOfWord((ushort)rfband);
            Bytes[5] = HelperFunctions.LsOfWord((ushort)rfband);

            // Convert.ToUInt16 throws OverflowException for a channel below 0 or above 65535
            // instead of wrapping it.
            ushort channel = Convert.ToUInt16(gsmRxAlignRequest.Channel);
            Bytes[6] = HelperFunctions.MsOfWord(channel);
            Bytes[7] = HelperFunctions.LsOfWord(channel);
            Bytes[8] = HelperFunctions.MsOfWord((ushort)gsmRxAlignRequest.RFSignalPath);
            Bytes[9] = HelperFunctions.LsOfWord((ushort)gsmRxAlignRequest.RFSignalPath);
            // Bytes 10 to 15 carry expected level, duration and config pattern in this fixed order
            // after band, channel and signal path.
            Bytes[10] = HelperFunctions.MsOfWord(gsmRxAlignRequest.ExpectedLevel);
            Bytes[11] = HelperFunctions.LsOfWord(gsmRxAlignRequest.ExpectedLevel);
            Bytes[12] = HelperFunctions.MsOfWord(gsmRxAlignRequest.Duration);
            Bytes[13] = HelperFunctions.LsOfWord(gsmRxAlignRequest.Duration);
            Bytes[14] = HelperFunctions.MsOfWord(gsmRxAlignRequest.ConfigPattern);
            Bytes[15] = HelperFunctions.LsOfWord(gsmRxAlignRequest.ConfigPattern);

            return Bytes;
        }
    }
}
