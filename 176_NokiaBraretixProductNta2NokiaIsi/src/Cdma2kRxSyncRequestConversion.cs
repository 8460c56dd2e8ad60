/*
 * Serializes an RX sync request into an ISI subblock whose size grows with NumberOfPoints: an
 * 8-byte header (identifier, length, timeout, point count) followed by one 12-byte record per
 * point. Each record holds a 32-bit time written high byte first, then band, channel, signal path
 * and level as big-endian 16-bit words. NumberOfPoints, not the size of Points, decides how many
 * records are written. Missing points become all-zero records and surplus points are left out. A
 * subblock of another type makes the cast throw InvalidCastException.
 */
using System;
using System.Linq;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxSyncRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToIsiMessage call and named after the declaring type's
        /// namespace.
        /// </summary>
        private MarvinTraceSource trace;
        /// <summary>
        /// convert to isi message from cdma subblock class
        /// </summary>
        /// <param name="subblock">subblock</param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            Cdma2kRXSyncRequest isiStruct = (Cdma2kRXSyncRequest)subblock;

            //length=8+(12xNoOfPoints) because each rx sync request receives (new parameter) whole Point and 8 for other members of subblock(subblock identifier, subblock length, timeout, NoOfPoints)
            ushort length = (ushort)(8 + (12 * isiStruct.NumberOfPoints));

            // With NumberOfPoints = 3 the buffer is 8 + 12 * 3 = 44 bytes; the (ushort) cast above
            // keeps only the low 16 bits, so a total over 65535 wraps.
            byte[] bytes = new byte[length];
            bytes[0] = HelperFunctions.MsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_SYNC_REQ_ID);
            bytes[1] = HelperFunctions.LsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_SYNC_REQ_ID);
            bytes[2] = HelperFunctions.MsOfWord(length);
            bytes[3] = HelperFunctions.LsOfWord(length);
            bytes[4] = HelperFunctions.MsOfWord(isiStruct.Timeout);
            bytes[5] = HelperFunctions.LsOfWord(isiStruct.Timeout);
            bytes[6] = HelperFunctions.MsOfWord(isiStruct.NumberOfPoints);
            bytes[7] = HelperFunctions.LsOfWord(isiStruct.NumberOfPoints);

            int position = 8; //this position determines the next area will be written to array (id,length,timeout and number of point part writed totaly 8 byte)

            // Both branches advance position by exactly 12 bytes per iteration, so after the loop
            // position equals length.
            for (int i = 0; i < isiStruct.NumberOfPoints; i++)
            {
                // Points.Count() is the LINQ extension, evaluated again on each iteration. Indexes
                // at or beyond it take the zero-fill branch; for example, NumberOfPoints 3 with
                // two points leaves bytes 32 to 43 as zeros.
                if (i < isiStruct.Points.Count())
                {
                    // Time is split into four bytes, from most to least significant.
                    bytes[position++] = HelperFunctions.HiByteOfDWord(isiStruct.Points[i].Time);
                    bytes[position++] = HelperFunctions.HMidByteOfDWord(isiStruct.Points[i].Time);
                    bytes[position++] = HelperFunctions.LMidByteOfDWord(isiStruct.Points[i].Time);
                    bytes[position++] = HelperFunctions.LoByteOfDWord(isiStruct.Points[i].Time);
                    bytes[position++] = HelperFunctions.MsOfWord((ushort)isiStruct.Points[i].RFBand);
                    bytes[position++] = HelperFunctions.LsOfWord((ushort)isiStruct.Points[i].RFBand);
                    // Convert.ToUInt16 throws when the point's channel does not fit in 0 to 65535.
                    ushort channelNumber = System.Convert.ToUInt16(isiStruct.Points[i].Channel);
                    bytes[position++] = HelperFunctions.MsOfWord(channelNumber);
                    bytes[position++] = HelperFunctions.LsOfWord(channelNumber);
                    bytes[position++] = HelperFunctions.MsOfWord((ushort)isiStruct.Points[i].RFSignalPath);
                    bytes[position++] = HelperFunctions.LsOfWord((ushort)isiStruct.Points[i].RFSignalPath);
                    bytes[position++] = HelperFunctions.MsOfWord(isiStruct.Points[i].Level);
                    bytes[position++] = HelperFunctions.LsOfWord(isiStruct.Points[i].Level);

                }
                else //fill zero remaining points
                {
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                    bytes[position++] = 0;
                }
            }
            return bytes;
        }

    }
}
