/*
 * Serializes a WCDMA receive gain calibration request into a subblock of 8 + 12 × NumberOfPoints
 * bytes. The header holds the id and length, bytes 4 to 5 are zero, bytes 6 to 7 hold the point
 * count, and then come fixed 12-byte point records. The declared NumberOfPoints fixes the record
 * count. Missing entries in Points are written as zero records, and surplus entries are never
 * read. Within a record, time takes four bytes and band, channel, signal path and level take two
 * each, higher helper byte first.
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
    public class WcdmaRxGainCalibRequestConversion : INta2SubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Trace source replaced on every ToIsiMessage call rather than kept between calls.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2SubblockConverter Members
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Any other SubBlock type throws InvalidCastException. A null subblock passes the cast
            // and fails when NumberOfPoints is read.
            WcdmaRXGainCalibRequest wcdmaRxGainCalibRequest = (WcdmaRXGainCalibRequest)subblock;

            // Example: NumberOfPoints 2 gives 8 + 24 = 32 bytes. This ushort also becomes the
            // length field, so the array size and the declared length always agree.
            var subblockLength = (ushort)(8 + 12 * wcdmaRxGainCalibRequest.NumberOfPoints);
            byte[] parameters = new Byte[subblockLength];

            parameters[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_GAIN_CALIB_REQ);
            parameters[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_GAIN_CALIB_REQ);
            parameters[2] = HelperFunctions.MsOfWord(subblockLength);
            parameters[3] = HelperFunctions.LsOfWord(subblockLength);

            // Two zero bytes precede the point count at bytes 6 and 7.
            parameters[4] = 0;
            parameters[5] = 0;
            parameters[6] = HelperFunctions.MsOfWord(wcdmaRxGainCalibRequest.NumberOfPoints);
            parameters[7] = HelperFunctions.LsOfWord(wcdmaRxGainCalibRequest.NumberOfPoints);

            // First record at offset 8. Both branches of the loop write 12 bytes, keeping record i
            // at 8 + 12 × i.
            var position = 8;

            for (int i = 0; i < wcdmaRxGainCalibRequest.NumberOfPoints; i++)
            {
                // Points.Count() is called on every pass. Indexes at or beyond it take the zero
                // branch, which keeps the output length equal to the declared count.
                if (i < wcdmaRxGainCalibRequest.Points.Count())
                {
                    parameters[position++] = HelperFunctions.HiByteOfDWord(wcdmaRxGainCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.HMidByteOfDWord(wcdmaRxGainCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LMidByteOfDWord(wcdmaRxGainCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.LoByteOfDWord(wcdmaRxGainCalibRequest.Points[i].Time);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxGainCalibRequest.Points[i].RFBand);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxGainCalibRequest.Points[i].RFBand);
                    // If Channel is a numeric value outside 0 to 65535, Convert.ToUInt16 throws
                    // OverflowException rather than wrapping.
                    ushort channel = Convert.ToUInt16(wcdmaRxGainCalibRequest.Points[i].Channel);
                    parameters[position++] = HelperFunctions.MsOfWord(channel);
                    parameters[position++] = HelperFunctions.LsOfWord(channel);
                    parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxGainCalibRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxGainCalibRequest.Points[i].RFSignalPath);
                    parameters[position++] = HelperFunctions.MsOfWord(wcdmaRxGainCalibRequest.Points[i].Level);
                    parameters[position++] = HelperFunctions.LsOfWord(wcdmaRxGainCalibRequest.Points[i].Level);
                }
                else
                {
                    // These zeros match what the fresh array already holds; their role is to move
                    // position forward by one whole record.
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
