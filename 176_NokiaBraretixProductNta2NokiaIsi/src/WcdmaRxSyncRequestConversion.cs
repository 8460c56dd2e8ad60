/*
 * Serializes a WCDMA receive sync request into a subblock of 12 + 12 × NumberOfPoints bytes. After
 * the id and length come four timeout bytes, two zero bytes and the point count, and then one
 * 12-byte record per point. Compared with the calibration request converters, everything after the
 * header is shifted four bytes later by the timeout. NumberOfPoints controls the number of
 * records: indexes past the end of Points give zero records and extra list entries are dropped.
 */
using System;
using System.Linq;
using System.Reflection;

using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxSyncRequestConversion : INta2SubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Reassigned at the start of each ToIsiMessage call, so no trace state carries across
        /// calls.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2SubblockConverter Members
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // A SubBlock of another type throws InvalidCastException here. A null one passes and
            // then fails on the NumberOfPoints access.
            WcdmaRXSyncRequest wcdmaRxSyncRequest = (WcdmaRXSyncRequest)subblock;

            // Example: NumberOfPoints 2 gives 12 + 24 = 36 bytes, which is also written as the
            // length field at bytes 2 and 3.
            var subblockLength = (ushort)(12 + 12 * wcdmaRxSyncRequest.NumberOfPoints);
            byte[] parameters = new Byte[subblockLength];

            parameters[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SYNC_REQ);
            parameters[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SYNC_REQ);
            parameters[2] = HelperFunctions.MsOfWord(subblockLength);
            parameters[3] = HelperFunctions.LsOfWord(subblockLength);

            // The 16-bit timeout is written as a 32-bit value, most significant byte first, in bytes 4 to 7.
            parameters[4] = HelperFunctions.HiByteOfDWord(wcdmaRxSyncRequest.Timeout);
            parameters[5] = HelperFunctions.HMidByteOfDWord(wcdmaRxSyncRequest.Timeout);
            parameters[6] = HelperFunctions.LMidByteOfDWord(wcdmaRxSyncRequest.Timeout);
            parameters[7] = HelperFunctions.LoByteOfDWord(wcdmaRxSyncRequest.Timeout);

            // Bytes 8 and 9 are always zero, and bytes 10 and 11 carry the declared point count
            // that bounds the loop.
            parameters[8] = 0;
            parameters[9] = 0;
            parameters[10] = HelperFunctions.MsOfWord(wcdmaRxSyncRequest.NumberOfPoints);
            parameters[11] = HelperFunctions.LsOfWord(wcdmaRxSyncRequest.NumberOfPoints);

            // Records start at offset 12 because of the timeout. With 12 bytes per iteration in
            // both branches, record i starts at 12 + 12 × i.
            var position = 12;

            for (int i = 0; i < wcdmaRxSyncRequest.NumberOfPoints; i++)
            {
                // Points.Count() is evaluated each pass. Once i reaches it, the remaining records
                // are zero-filled so the output still matches the declared count.
                if (i < wcdmaRxSyncRequest.Points.Count())
                {
                    parameters[position++] = HelperFunctions.HiByteOfDWord(wcdmaRxSyncRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.HMidByteOfDWord(wcdmaRxSyncRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LMidByteOfDWord(wcdmaRxSyncRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LoByteOfDWord(wcdmaRxSyncRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxSyncRequest.Points[i].RFBand);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxSyncRequest.Points[i].RFBand);
                    // If Channel is a numeric value outside 0 to 65535, Convert.ToUInt16 throws
                    // OverflowException.
                    ushort channel = Convert.ToUInt16(wcdmaRxSyncRequest.Points[i].Channel);
                    parameters[position++] = HelperFunctions.MsOfWord(channel);
                    parameters[position++] = HelperFunctions.LsOfWord(channel);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxSyncRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxSyncRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.MsOfWord(wcdmaRxSyncRequest.Points[i].Level);
                    parameters[position++] = HelperFunctions.LsOfWord(wcdmaRxSyncRequest.Points[i].Level);
                }
                else
                {
                    // The fresh array is already zero; these writes advance position by a full
                    // 12-byte record.
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                    parameters[position++] = 0;
                }
            }

            return parameters;
        }

        #endregion
    }
}
