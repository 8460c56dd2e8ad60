using System;
using System.Linq;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// Builds the receive sync request: an 8-byte header (id, length, timeout, point count), then a
    /// 12-byte record for each point.
    /// </summary>
    public class Cdma2kRxSyncRequestConversion : INta2SubblockConverter
    {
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

            // Example: 3 points give 8 + 36 = 44 bytes. At 5461 points or more the total exceeds
            // 65535, and the unchecked ushort cast wraps.
            byte[] array = new byte[length];
            array[0] = HelperFunctions.MsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_SYNC_REQ_ID);
            array[1] = HelperFunctions.LsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_SYNC_REQ_ID);
            array[2] = HelperFunctions.MsOfWord(length);
            array[3] = HelperFunctions.LsOfWord(length);
            array[4] = HelperFunctions.MsOfWord(isiStruct.Timeout);
            array[5] = HelperFunctions.LsOfWord(isiStruct.Timeout);
            array[6] = HelperFunctions.MsOfWord(isiStruct.NumberOfPoints);
            array[7] = HelperFunctions.LsOfWord(isiStruct.NumberOfPoints);

            int position = 8; //this position determines the next area will be written to array (id,length,timeout and number of point part writed totaly 8 byte)

            // Exactly NumberOfPoints records are written. Extra entries in Points are ignored, and
            // missing ones are zero-filled.
            for (int i = 0; i < isiStruct.NumberOfPoints; i++)
            {
                // Count() is re-evaluated on every pass.
                if (i < isiStruct.Points.Count())
                {
                    // Each record holds a 32-bit time, then band, channel, signal path and level
                    // as 16-bit words, all most significant byte first.
                    array[position++] = HelperFunctions.HiByteOfDWord(isiStruct.Points[i].Time);
                    array[position++] = HelperFunctions.HMidByteOfDWord(isiStruct.Points[i].Time);
                    array[position++] = HelperFunctions.LMidByteOfDWord(isiStruct.Points[i].Time);
                    array[position++] = HelperFunctions.LoByteOfDWord(isiStruct.Points[i].Time);
                    array[position++] = HelperFunctions.MsOfWord((ushort)isiStruct.Points[i].RFBand);
                    array[position++] = HelperFunctions.LsOfWord((ushort)isiStruct.Points[i].RFBand);
                    // The point's channel text must parse as 0 to 65535, or Convert throws.
                    ushort channelNumber = System.Convert.ToUInt16(isiStruct.Points[i].Channel);
                    array[position++] = HelperFunctions.MsOfWord(channelNumber);
                    array[position++] = HelperFunctions.LsOfWord(channelNumber);
                    array[position++] = HelperFunctions.MsOfWord((ushort)isiStruct.Points[i].RFSignalPath);
                    array[position++] = HelperFunctions.LsOfWord((ushort)isiStruct.Points[i].RFSignalPath);
                    array[position++] = HelperFunctions.MsOfWord(isiStruct.Points[i].Level);
                    array[position++] = HelperFunctions.LsOfWord(isiStruct.Points[i].Level);

                }
                else //fill zero remaining points
                {
                    // These writes keep position advancing by 12, so later records stay aligned
                    // even though the array is already zero.
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                    array[position++] = 0;
                }
            }
            return array;
        }

    }
}
