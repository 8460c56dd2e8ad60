/*
 * Serializes a WCDMA receive frequency compensation calibration request into a subblock of 8 + 12
 * × NumberOfPoints bytes. The layout is the id, the length, two zero bytes, the point count, and
 * then one 12-byte record per point. NumberOfPoints, not the size of Points, decides how many
 * records are written. Indexes past the end of Points become all-zero records, and entries in
 * Points beyond the count are ignored. Each record holds the 32-bit time and then band, channel,
 * signal path and level as 16-bit words.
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
    public class WcdmaRxFreqCompRequestConversion : INta2SubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Reassigned on every ToIsiMessage call, so it holds no state between conversions.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2SubblockConverter Members
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Any other SubBlock type throws InvalidCastException here. A null subblock passes the
            // cast and fails on the NumberOfPoints access.
            WcdmaRXFreqCompCalibRequest wcdmaRxFreqCompCalibRequest = (WcdmaRXFreqCompCalibRequest)subblock;

            // Example: NumberOfPoints 3 gives 8 + 36 = 44 bytes. The result is cast to ushort
            // because the same value is written as the 16-bit length field.
            var subblockLength = (ushort)(8 + 12 * wcdmaRxFreqCompCalibRequest.NumberOfPoints);
            byte[] parameters = new Byte[subblockLength];

            parameters[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_FREQCOMP_CALIB_REQ);
            parameters[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_FREQCOMP_CALIB_REQ);
            parameters[2] = HelperFunctions.MsOfWord(subblockLength);
            parameters[3] = HelperFunctions.LsOfWord(subblockLength);

            // Bytes 4 and 5 are always zero. Bytes 6 and 7 carry the declared point count that
            // also bounds the loop below.
            parameters[4] = 0;
            parameters[5] = 0;
            parameters[6] = HelperFunctions.MsOfWord(wcdmaRxFreqCompCalibRequest.NumberOfPoints);
            parameters[7] = HelperFunctions.LsOfWord(wcdmaRxFreqCompCalibRequest.NumberOfPoints);

            // Records start at offset 8. Each iteration advances position by exactly 12 in either
            // branch, so record i always begins at 8 + 12 × i.
            var position = 8;

            for (int i = 0; i < wcdmaRxFreqCompCalibRequest.NumberOfPoints; i++)
            {
                // Points.Count() is evaluated again on every iteration. When the list is shorter
                // than NumberOfPoints, the remaining records are zero-filled so that the byte
                // count still matches the length field.
                if (i < wcdmaRxFreqCompCalibRequest.Points.Count())
                {
                    parameters[position++] = HelperFunctions.HiByteOfDWord(wcdmaRxFreqCompCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.HMidByteOfDWord(wcdmaRxFreqCompCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LMidByteOfDWord(wcdmaRxFreqCompCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LoByteOfDWord(wcdmaRxFreqCompCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxFreqCompCalibRequest.Points[i].RFBand);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxFreqCompCalibRequest.Points[i].RFBand);
                    // If Channel is a numeric value outside 0 to 65535, Convert.ToUInt16 throws
                    // OverflowException.
                    ushort channel = Convert.ToUInt16(wcdmaRxFreqCompCalibRequest.Points[i].Channel);
                    parameters[position++] = HelperFunctions.MsOfWord(channel);
                    parameters[position++] = HelperFunctions.LsOfWord(channel);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxFreqCompCalibRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxFreqCompCalibRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.MsOfWord(wcdmaRxFreqCompCalibRequest.Points[i].Level);
                    parameters[position++] = HelperFunctions.LsOfWord(wcdmaRxFreqCompCalibRequest.Points[i].Level);
                }
                else
                {
                    // The array is already zeroed; these writes keep position moving by 12 bytes,
                    // the same as the other branch.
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
