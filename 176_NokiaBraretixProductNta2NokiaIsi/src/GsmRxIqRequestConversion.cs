/*
 * Builds the fixed 16-byte request subblock for a GSM receive IQ capture from a GsmRXIqRequest.
 * After the id and length header it writes band, channel, signal path, timeslot activity, IQ
 * selection and expected level as 16-bit fields. Unlike the other fields, the band is not cast to
 * its enum value: a switch maps it to a small code in the low byte.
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
    /// This class represents Gsm Rx Iq Request Conversion.
    /// </summary>
    public class GsmRxIqRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Replaced on each ToIsiMessage call and used only for the entry trace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert Subblock to Isi Message.
        /// </summary>
        /// <param name="subblock">Subblock as parameter.</param>
        /// <returns>Returns connversion of subblock to Isi Message as byte array.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // 4 header bytes plus six two-byte fields make 16.
            ushort msgSize = 16;

            byte[] Bytes = new byte[msgSize];

            // Adding to the zero-filled array gives the same bytes as assignment.
            Bytes[0] += HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_IQ_REQ);
            Bytes[1] += HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_IQ_REQ);
            Bytes[2] += HelperFunctions.MsOfWord(msgSize);
            Bytes[3] += HelperFunctions.LsOfWord(msgSize);

            // A subblock that is not a GsmRXIqRequest, or null, throws ArgumentNullException after
            // the header is already written.
            var gsmRxRssiRequest = subblock as GsmRXIqRequest;
            if (gsmRxRssiRequest == null)
            {
                throw new ArgumentNullException("gsmRxRssiRequest");
            }

            // Bytes 4 and 5 are still zero here, so byte 5 becomes 0 for GSM900, 1 for GSM850, 2
            // for GSM1800 and 3 for GSM1900; any other band leaves both bytes zero, which encodes
            // the same as GSM900.
            switch (gsmRxRssiRequest.RFBand)
            {
                case GsmBand.GSM900:
                    Bytes[4] = Bytes[4];
                    Bytes[5] = Bytes[5];
                    break;
                case GsmBand.GSM850:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 1;
                    break;
                case GsmBand.GSM1800:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 2;
                    break;
                case GsmBand.GSM1900:
                    Bytes[4] = Bytes[4];
                    Bytes[5] += 3;
                    break;
            }

            // Convert.ToUInt16 throws OverflowException for channels outside 0 to 65535.
            ushort channel = Convert.ToUInt16(gsmRxRssiRequest.Channel);
            Bytes[6] = HelperFunctions.MsOfWord(channel);
            Bytes[7] = HelperFunctions.LsOfWord(channel);
            Bytes[8] = HelperFunctions.MsOfWord((ushort)gsmRxRssiRequest.RFSignalPath);
            Bytes[9] = HelperFunctions.LsOfWord((ushort)gsmRxRssiRequest.RFSignalPath);
            // Timeslot activity goes out as the request's 16-bit TSActivityAsInt16 value in bytes
            // 10 and 11.
            Bytes[10] = HelperFunctions.MsOfWord(gsmRxRssiRequest.TSActivityAsInt16);
            Bytes[11] = HelperFunctions.LsOfWord(gsmRxRssiRequest.TSActivityAsInt16);
            // IQ selection is sent as its numeric enum value, followed by expected level in the
            // last two bytes.
            Bytes[12] = HelperFunctions.MsOfWord((ushort)gsmRxRssiRequest.IQSelect);
            Bytes[13] = HelperFunctions.LsOfWord((ushort)gsmRxRssiRequest.IQSelect);
            Bytes[14] = HelperFunctions.MsOfWord(gsmRxRssiRequest.ExpectedLevel);
            Bytes[15] = HelperFunctions.LsOfWord(gsmRxRssiRequest.ExpectedLevel);

            return Bytes;
        }
    }
}
