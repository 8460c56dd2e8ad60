/*
 * Serializes a Cdma2k RX gain calibration request into bytes. The result is an 8-byte header
 * followed by one 12-byte record per point. The subblock must be a Cdma2kRXGainCalibRequest; any
 * other non-null type makes the cast throw InvalidCastException. The header holds the subblock id,
 * the total length, two zero bytes and the point count. Each record holds time, band, channel,
 * signal path and level, split into bytes by HelperFunctions with the MsOf/Hi helper first. When
 * NumberOfPoints is larger than Points, the missing records are zero so the array still matches
 * the length in the header.
 */
using System;
using System.Linq;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// This class converts the Cdma2k-standard RxGainCalib-request subblock to bytes.
    /// </summary>
    public class Cdma2kRxGainCalibRequestConversion : INta2SubblockConverter
    {
        #region Fields

        /// <summary>
        /// Trace source. ToIsiMessage replaces it on every call, so it carries nothing from one
        /// call to the next.
        /// </summary>
        private MarvinTraceSource trace;

        #endregion Fields

        #region INta2RequestSubBlockConverter Members

        /// <inheritdoc />
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            Cdma2kRXGainCalibRequest req = (Cdma2kRXGainCalibRequest)subblock;

            // The header is 8 bytes and each point is 12. For example, NumberOfPoints 3 gives 8 +
            // 36 = 44, and that value also goes into bytes 2 and 3 as 0x00, 0x2C.
            ushort ammount = (ushort)(8 + 12 * req.NumberOfPoints);
            byte[] ret = new byte[ammount];

            //BasicHeader
            ret[0] = HelperFunctions.MsOfWord(Cdma2kRXGainCalibRequest.SUBBLOCK_ID);
            ret[1] = HelperFunctions.LsOfWord(Cdma2kRXGainCalibRequest.SUBBLOCK_ID);
            ret[2] = HelperFunctions.MsOfWord(ammount);
            ret[3] = HelperFunctions.LsOfWord(ammount);
            // Bytes 4 and 5 stay zero, and the point count goes in bytes 6 and 7.
            ret[4] = 0;
            ret[5] = 0;
            ret[6] = HelperFunctions.MsOfWord(req.NumberOfPoints);
            ret[7] = HelperFunctions.LsOfWord(req.NumberOfPoints);

            int index = 8;
            // The loop is bounded by NumberOfPoints, not Points.Count(), so entries beyond
            // NumberOfPoints are never written.
            for (int j = 0; j < req.NumberOfPoints; j++)
            {
                // With NumberOfPoints 3 and two entries in Points, j = 2 takes the else branch and
                // bytes 32 to 43 are zero.
                if (j < req.Points.Count())
                {
                    // Time takes four bytes, then band, channel, signal path and level take two
                    // each.
                    ret[index++] = HelperFunctions.HiByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.HMidByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.LMidByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.LoByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.MsOfWord((ushort)req.Points[j].RFBand);
                    ret[index++] = HelperFunctions.LsOfWord((ushort)req.Points[j].RFBand);
                    // For numeric input, Convert.ToUInt16 throws OverflowException when Channel
                    // lies outside 0 to 65535.
                    ushort channel = Convert.ToUInt16(req.Points[j].Channel);
                    ret[index++] = HelperFunctions.MsOfWord(channel);
                    ret[index++] = HelperFunctions.LsOfWord(channel);
                    ret[index++] = HelperFunctions.MsOfWord((ushort)req.Points[j].RFSignalPath);
                    ret[index++] = HelperFunctions.LsOfWord((ushort)req.Points[j].RFSignalPath);
                    ret[index++] = HelperFunctions.MsOfWord(req.Points[j].Level);
                    ret[index++] = HelperFunctions.LsOfWord(req.Points[j].Level);
                }
                else
                {
                    // A zero record of the same 12 bytes keeps index in step with the length
                    // written in the header.
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                    ret[index++] = 0;
                }
            }

            return ret;
        }

        #endregion INta2RequestSubBlockConverter Members
    }
}
