/*
 * Serializes a TD-SCDMA RX frequency compensation calibration request into an 8-byte header
 * followed by NumberOfPoints records of 12 bytes each. The header holds the id, the total length,
 * two zero bytes and the point count. Each record holds time in 4 bytes, then RF band, channel,
 * signal path and level in 2 bytes each. The declared count, not the size of Points, sets the
 * output size.
 */
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using System.Linq;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxFreqCompCalibRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            var subblockToConvert = (TdScdmaRXFreqCompCalibRequest) subblock;

            // Example: NumberOfPoints 2 gives 8 + 24 = 32 bytes. The ushort cast keeps only 16
            // bits, so the length is exact only up to 5460 points.
            var lengthBytes = (ushort) (8 + 12*subblockToConvert.NumberOfPoints);
            var returnArray = new byte[lengthBytes];
            returnArray[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_FREQCOMP_CALIB_REQ);
            returnArray[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_FREQCOMP_CALIB_REQ);
            returnArray[2] = HelperFunctions.MsOfWord(lengthBytes);
            returnArray[3] = HelperFunctions.LsOfWord(lengthBytes);
            // Bytes 4–5 are written as zero in this request.
            returnArray[4] = 0;
            returnArray[5] = 0;
            returnArray[6] = HelperFunctions.MsOfWord(subblockToConvert.NumberOfPoints);
            returnArray[7] = HelperFunctions.LsOfWord(subblockToConvert.NumberOfPoints);

            var index = 8;
            for (var counter = 0; counter < subblockToConvert.NumberOfPoints; counter++)
            {
                // When Points has fewer entries than NumberOfPoints, the remaining records are
                // zero-filled. Entries beyond NumberOfPoints are never written.
                if (counter < subblockToConvert.Points.Count())
                {
                    returnArray[index++] = HelperFunctions.HiByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.HMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LoByteOfDWord(subblockToConvert.Points[counter].Time);

                    returnArray[index++] = HelperFunctions.MsOfWord((ushort) subblockToConvert.Points[counter].RFBand);
                    returnArray[index++] = HelperFunctions.LsOfWord((ushort) subblockToConvert.Points[counter].RFBand);

                    // Throws OverflowException rather than wrapping when Channel does not fit in
                    // 0–65535.
                    var tempChannel = System.Convert.ToUInt16(subblockToConvert.Points[counter].Channel);
                    returnArray[index++] = HelperFunctions.MsOfWord(tempChannel);
                    returnArray[index++] = HelperFunctions.LsOfWord(tempChannel);

                    returnArray[index++] = HelperFunctions.MsOfWord((ushort) subblockToConvert.Points[counter].RFSignalPath);
                    returnArray[index++] = HelperFunctions.LsOfWord((ushort) subblockToConvert.Points[counter].RFSignalPath);

                    returnArray[index++] = HelperFunctions.MsOfWord(subblockToConvert.Points[counter].Level);
                    returnArray[index++] = HelperFunctions.LsOfWord(subblockToConvert.Points[counter].Level);
                }
                else
                {
                    // Exactly 12 zero bytes keep index aligned with the next record, so the final
                    // index equals lengthBytes.
                    for (var padding = 0; padding < 12; padding++)
                    {
                        returnArray[index++] = 0;
                    }
                }
            }

            return returnArray;
        }
    }
}
