/*
 * Turns a Cdma2k RX SNR measurement request into bytes with the same layout as the gain
 * calibration request. The layout is an 8-byte header (id, total length, two zero bytes, point
 * count) followed by a 12-byte record per point. Each record packs time as four bytes, then band,
 * channel, signal path and level as two bytes each, using HelperFunctions. Only a
 * Cdma2kRXSnrRequest may be passed, because the cast rejects other types. When NumberOfPoints
 * exceeds the entries in Points, the trailing records are zero.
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
    /// This class converts the Cdma2k-standard RxSnrMeas-request subblock to bytes.
    /// </summary>
    public class Cdma2kRxSnrMeasRequestConversion : INta2SubblockConverter
    {
        #region Fields

        /// <summary>
        /// Recreated at the start of every ToIsiMessage call.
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
            Cdma2kRXSnrRequest req = (Cdma2kRXSnrRequest)subblock;

            // The total size is 8 + 12 per point. For example, NumberOfPoints 2 gives 32 bytes,
            // and this size is written into bytes 2 and 3.
            ushort ammount = (ushort)(8 + 12 * req.NumberOfPoints);
            byte[] ret = new byte[ammount];

            //BasicHeader
            ret[0] = HelperFunctions.MsOfWord(Cdma2kRXSnrRequest.SUBBLOCK_ID);
            ret[1] = HelperFunctions.LsOfWord(Cdma2kRXSnrRequest.SUBBLOCK_ID);
            ret[2] = HelperFunctions.MsOfWord(ammount);
            ret[3] = HelperFunctions.LsOfWord(ammount);
            // Bytes 4 and 5 are zero, and the point count follows in bytes 6 and 7.
            ret[4] = 0;
            ret[5] = 0;
            ret[6] = HelperFunctions.MsOfWord(req.NumberOfPoints);
            ret[7] = HelperFunctions.LsOfWord(req.NumberOfPoints);

            int index = 8;
            // Records are written for NumberOfPoints, so entries in Points past that count are
            // dropped.
            for (int j = 0; j < req.NumberOfPoints; j++)
            {
                // A point index that is missing from Points falls to the zero record, for example
                // j = 1 when Points holds a single entry.
                if (j < req.Points.Count())
                {
                    ret[index++] = HelperFunctions.HiByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.HMidByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.LMidByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.LoByteOfDWord(req.Points[j].Time);
                    ret[index++] = HelperFunctions.MsOfWord((ushort)req.Points[j].RFBand);
                    ret[index++] = HelperFunctions.LsOfWord((ushort)req.Points[j].RFBand);
                    // For numeric input, Convert.ToUInt16 throws OverflowException when Channel is
                    // outside the ushort range.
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
                    // Twelve zero bytes keep each record the same size, so the last write lands
                    // exactly on the final byte of ret.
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
