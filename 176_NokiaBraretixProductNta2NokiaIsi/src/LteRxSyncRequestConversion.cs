/*
 * Serializes an LTE receive synchronization request into an ISI subblock whose size grows with the
 * number of measurement points. ToIsiMessage writes a 12-byte head with the subblock ID
 * TS_SB_NTA_LTE_RX_SYNC_REQ, the total length, a 4-byte timeout, two filler bytes and the point
 * count. It then appends one 12-byte record per point. NumberOfPoints, not the size of Points,
 * decides how many records are written: missing points become zero records and surplus points are
 * left out.
 */
using System;
using System.Linq;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteRxSyncRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        /// <summary>
        /// Converts the subblock to ISI message.
        /// </summary>
        /// <param name="subblock">The subblock.</param>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            // Unlike the other converters here, this one logs its call at verbose level rather
            // than information level.
            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);


            LteRXSyncRequest request = (LteRXSyncRequest)subblock;
            // The size is twelve head bytes plus twelve per point, so 3 points give 12 + 36 = 48
            // bytes. The same value is written into the header, so the declared length matches the
            // array size.
            ushort len = (ushort)(12 + 12*request.NumberOfPoints);
            byte[] bytes = new byte[len];

            bytes[0] |= HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_RX_SYNC_REQ);
            bytes[1] |= HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_RX_SYNC_REQ);
            bytes[2] = HelperFunctions.MsOfWord(len);
            bytes[3] = HelperFunctions.LsOfWord(len);

            // The 16-bit timeout is written as a 32-bit value, most significant byte first, in bytes 4 to 7.
            bytes[4] = HelperFunctions.HiByteOfDWord(request.Timeout);
            bytes[5] = HelperFunctions.HMidByteOfDWord(request.Timeout);
            bytes[6] = HelperFunctions.LMidByteOfDWord(request.Timeout);
            bytes[7] = HelperFunctions.LoByteOfDWord(request.Timeout);
            bytes[8] = 0x00; //Filler byte 1
            bytes[9] = 0x00; //Filler byte 2
            // The count written here is NumberOfPoints, so the receiver expects exactly as many
            // records as the loop below emits.
            bytes[10] = HelperFunctions.MsOfWord(request.NumberOfPoints);
            bytes[11] = HelperFunctions.LsOfWord(request.NumberOfPoints);

            int index = 12;

            // Each pass writes exactly 12 bytes at index, so record i starts at 12 + 12*i; the
            // record for point 2 starts at byte 36.
            for (int i = 0; i < request.NumberOfPoints; i++)
            {
                // Points is counted again on every pass; when it holds fewer entries than
                // NumberOfPoints, the remaining passes fall through to the zero branch.
                if (i < request.Points.Count())
                {
                    // Each record holds a 4-byte time, followed by band, channel, signal path and
                    // level as 2-byte words.
                    bytes[index++] = HelperFunctions.HiByteOfDWord(request.Points[i].Time);
                    bytes[index++] = HelperFunctions.HMidByteOfDWord(request.Points[i].Time);
                    bytes[index++] = HelperFunctions.LMidByteOfDWord(request.Points[i].Time);
                    bytes[index++] = HelperFunctions.LoByteOfDWord(request.Points[i].Time);
                    bytes[index++] = HelperFunctions.MsOfWord((ushort)request.Points[i].RFBand);
                    bytes[index++] = HelperFunctions.LsOfWord((ushort)request.Points[i].RFBand);
                    ushort channel = Convert.ToUInt16(request.Points[i].Channel);
                    bytes[index++] = HelperFunctions.MsOfWord(channel);
                    bytes[index++] = HelperFunctions.LsOfWord(channel);
                    bytes[index++] = HelperFunctions.MsOfWord((ushort)request.Points[i].RFSignalPath);
                    bytes[index++] = HelperFunctions.LsOfWord((ushort)request.Points[i].RFSignalPath);
                    bytes[index++] = HelperFunctions.MsOfWord(request.Points[i].Level);
                    bytes[index++] = HelperFunctions.LsOfWord(request.Points[i].Level);
                }
                else
                {
                    // Writing the zeros through index still advances it by 12, which keeps index
                    // in step with the number of records emitted.
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                    bytes[index++] = 0x00;
                }
            }

            
            return bytes;
        }

        #endregion
    }
}
