/*
 * Turns a WCDMA RX SNR measurement request into a variable-length ISI subblock. An 8-byte header
 * holds the id, the length, two zero bytes and the point count, followed by one 12-byte record per
 * point. Each record carries time, band, channel, signal path and level. The block size comes from
 * NumberOfPoints, not from the size of the Points collection. Missing points are written as
 * zero-filled records, and extra points are left out.
 */
using System;
using System.Linq;
using System.Reflection;

using Nokia.Braretix.Constants;
using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Service.Messages;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxSnrRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// This field is replaced on every ToIsiMessage call, so it only refers to the latest
        /// call's trace source.
        /// </summary>
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        public byte[] ToIsiMessage( SubBlock subblock )
        {
            var currentMethodInfo = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource( currentMethodInfo.DeclaringType.Namespace );
            trace.TraceVerbose( "{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name );
            
            // This is a direct cast, so a subblock of another type throws InvalidCastException. A
            // null subblock gets through the cast and then fails with NullReferenceException on
            // NumberOfPoints.
            WcdmaRXSnrRequest wcdmaRXSnrRequest = ( WcdmaRXSnrRequest )subblock;
            // 8 header bytes plus 12 per point. For example, 3 points give 8 + 36 = 44, and that
            // value sets both the array size and the length field.
            UInt16 SubBlockLength = ( UInt16 )(8 + 12 * wcdmaRXSnrRequest.NumberOfPoints);
            Byte[] dataBytes = new Byte[SubBlockLength];
            dataBytes[0] = HelperFunctions.MsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SNR_MEAS_REQ );
            dataBytes[1] = HelperFunctions.LsOfWord( ( UInt16 )SubblockIdsShared.TS_SB_NTA_WCDMA_RX_SNR_MEAS_REQ );
            dataBytes[2] = HelperFunctions.MsOfWord( SubBlockLength );
            dataBytes[3] = HelperFunctions.LsOfWord( SubBlockLength );
            // Bytes 4-5 are written as zeros so the point count lands at bytes 6-7.
            dataBytes[4] = 0x00; //noUse
            dataBytes[5] = 0x00;
            dataBytes[6] = HelperFunctions.MsOfWord( wcdmaRXSnrRequest.NumberOfPoints );
            dataBytes[7] = HelperFunctions.LsOfWord( wcdmaRXSnrRequest.NumberOfPoints );
            // The first point record starts right after the 8-byte header.
            int byteIndex = 8;
            // points
            for (int pointIndex = 0; pointIndex < wcdmaRXSnrRequest.NumberOfPoints; pointIndex++)
            {
                // Count() is evaluated on every pass. When Points has fewer entries than
                // NumberOfPoints, the remaining records are zero-filled. Entries beyond
                // NumberOfPoints are never read.
                if (pointIndex < wcdmaRXSnrRequest.Points.Count( ))
                {
                    // Time takes four bytes, written from HiByteOfDWord down to LoByteOfDWord. The
                    // five fields together fill exactly 12 bytes: 4 + 2 + 2 + 2 + 2.
                    dataBytes[byteIndex++] = HelperFunctions.HiByteOfDWord( wcdmaRXSnrRequest.Points[pointIndex].Time );
                    dataBytes[byteIndex++] = HelperFunctions.HMidByteOfDWord( wcdmaRXSnrRequest.Points[pointIndex].Time );
                    dataBytes[byteIndex++] = HelperFunctions.LMidByteOfDWord( wcdmaRXSnrRequest.Points[pointIndex].Time );
                    dataBytes[byteIndex++] = HelperFunctions.LoByteOfDWord( wcdmaRXSnrRequest.Points[pointIndex].Time );
                    dataBytes[byteIndex++] = HelperFunctions.MsOfWord( ( UInt16 )wcdmaRXSnrRequest.Points[pointIndex].RFBand );
                    dataBytes[byteIndex++] = HelperFunctions.LsOfWord( ( UInt16 )wcdmaRXSnrRequest.Points[pointIndex].RFBand );
                    // Convert.ToUInt16 throws OverflowException if a point's channel is below 0 or
                    // above 65535.
                    UInt16 Channel = Convert.ToUInt16( wcdmaRXSnrRequest.Points[pointIndex].Channel );
                    dataBytes[byteIndex++] = HelperFunctions.MsOfWord( Channel );    //HiContent
                    dataBytes[byteIndex++] = HelperFunctions.LsOfWord( Channel );
                    dataBytes[byteIndex++] = HelperFunctions.MsOfWord( ( UInt16 )wcdmaRXSnrRequest.Points[pointIndex].RFSignalPath );
                    dataBytes[byteIndex++] = HelperFunctions.LsOfWord( ( UInt16 )wcdmaRXSnrRequest.Points[pointIndex].RFSignalPath );
                    dataBytes[byteIndex++] = HelperFunctions.MsOfWord( wcdmaRXSnrRequest.Points[pointIndex].Level );
                    dataBytes[byteIndex++] = HelperFunctions.LsOfWord( wcdmaRXSnrRequest.Points[pointIndex].Level );
                }
                else
                {
                    // Each padded record is also 12 bytes, so byteIndex ends at exactly
                    // SubBlockLength whether or not points are missing.
                    for (int padIndex = 0; padIndex < 12; padIndex++)
                    {
                        dataBytes[byteIndex++] = 0x00;
                    }
                }
            }

            return dataBytes;
        }

        #endregion
    }
}
