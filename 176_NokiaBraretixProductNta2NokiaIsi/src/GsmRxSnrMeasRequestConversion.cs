/*
 * Builds the byte form of a GSM receive SNR measurement request subblock: an 8-byte header
 * followed by a fixed 12-byte record for each requested point. The subblock passed in must be a
 * GsmRXSnrRequest. NumberOfPoints, not the size of Points, sets the output size: points are
 * written in list order up to that count, and any shortfall is filled with zeros. Each 16-bit
 * field is written as its MsOfWord byte followed by its LsOfWord byte.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System;
    using System.Linq;
    using System.Reflection;
    using global::Nokia.Connectivity.MessagingU;
    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// Conversion class to convert SubBlock into bytes.
    /// </summary>
    public class GsmRxSnrMeasRequestConversion : INta2SubblockConverter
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
            // The trace field is created again from the declaring type's namespace on every call,
            // so it only holds the source made by the latest call.
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            this.trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            // This is a direct cast, so a subblock of any other type raises InvalidCastException
            // here.
            var gsmRxSnrRequest = (GsmRXSnrRequest)subblock;

            // The length is 8 header bytes plus 12 per point. For NumberOfPoints 3 it is 8 + 36 =
            // 44, and this same value is written into bytes 2 and 3.
            ushort length = (ushort)(8 + (12 * gsmRxSnrRequest.NumberOfPoints));
            var bytes = new byte[length];
            bytes[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_SNR_MEAS_REQ);
            bytes[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_SNR_MEAS_REQ);
            bytes[2] = HelperFunctions.MsOfWord(length);
            bytes[3] = HelperFunctions.LsOfWord(length);
            // Bytes 4 and 5, between the length and the point count, stay zero.
            bytes[4] = 0;
            bytes[5] = 0;
            bytes[6] = HelperFunctions.MsOfWord(gsmRxSnrRequest.NumberOfPoints);
            bytes[7] = HelperFunctions.LsOfWord(gsmRxSnrRequest.NumberOfPoints);

            // Records start right after the header. Point i occupies bytes 8 + 12*i through 19 +
            // 12*i, so with three points the last record ends at byte 43.
            int index = 8;
            for (int i = 0; i < gsmRxSnrRequest.NumberOfPoints; i++)
            {
                // If Points holds fewer entries than NumberOfPoints, the remaining records are
                // zeros. Entries beyond NumberOfPoints are never written.
                if (i < gsmRxSnrRequest.Points.Count())
                {
                    // Time takes four bytes, written with HiByteOfDWord, HMidByteOfDWord,
                    // LMidByteOfDWord and LoByteOfDWord in that order.
                    bytes[index++] = HelperFunctions.HiByteOfDWord(gsmRxSnrRequest.Points[i].Time);
                    bytes[index++] = HelperFunctions.HMidByteOfDWord(gsmRxSnrRequest.Points[i].Time);
                    bytes[index++] = HelperFunctions.LMidByteOfDWord(gsmRxSnrRequest.Points[i].Time);
                    bytes[index++] = HelperFunctions.LoByteOfDWord(gsmRxSnrRequest.Points[i].Time);

                    bytes[index++] = HelperFunctions.MsOfWord((ushort)gsmRxSnrRequest.Points[i].RFBand);
                    bytes[index++] = HelperFunctions.LsOfWord((ushort)gsmRxSnrRequest.Points[i].RFBand);
                    // For a numeric Channel outside 0..65535, Convert.ToUInt16 throws
                    // OverflowException rather than wrapping.
                    ushort channel = Convert.ToUInt16(gsmRxSnrRequest.Points[i].Channel);
                    bytes[index++] = HelperFunctions.MsOfWord(channel);
                    bytes[index++] = HelperFunctions.LsOfWord(channel);
                    bytes[index++] = HelperFunctions.MsOfWord((ushort)gsmRxSnrRequest.Points[i].RFSignalPath);
                    bytes[index++] = HelperFunctions.LsOfWord((ushort)gsmRxSnrRequest.Points[i].RFSignalPath);
                    bytes[index++] = HelperFunctions.MsOfWord(gsmRxSnrRequest.Points[i].Level);
                    bytes[index++] = HelperFunctions.LsOfWord(gsmRxSnrRequest.Points[i].Level);
                }
                else
                {
                    // Twelve zero bytes keep the record size fixed, so later offsets and the
                    // declared length stay correct.
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;

                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                    bytes[index++] = 0;
                }
            }

            return bytes;
        }
    }
}
