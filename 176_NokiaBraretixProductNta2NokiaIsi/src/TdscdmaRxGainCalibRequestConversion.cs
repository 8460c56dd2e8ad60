/*
 * Serializes a TD-SCDMA RX gain calibration request as an 8-byte header followed by one 12-byte
 * record per declared point. The header carries id, total length, two zero bytes and
 * NumberOfPoints. Each record packs a 4-byte time followed by 2-byte RF band, channel, signal path
 * and level. Points missing from the Points collection are sent as zero records, so output size
 * depends only on NumberOfPoints.
 */
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using System.Linq;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxGainCalibRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Throws InvalidCastException if the subblock is not a TdScdmaRXGainCalibRequest.
            var subblockToConvert = (TdScdmaRXGainCalibRequest) subblock;

            // Example: 3 points give 8 + 36 = 44 bytes. The result is truncated to 16 bits, so it
            // matches the real size only up to 5460 points.
            var lengthBytes = (ushort) (8 + 12*subblockToConvert.NumberOfPoints);
            var returnArray = new byte[lengthBytes];
            returnArray[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_GAIN_CALIB_REQ);
            returnArray[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_GAIN_CALIB_REQ);
            returnArray[2] = HelperFunctions.MsOfWord(lengthBytes);
            returnArray[3] = HelperFunctions.LsOfWord(lengthBytes);
            // Bytes 4–5 carry no field here and stay zero.
            returnArray[4] = 0;
            returnArray[5] = 0;
            returnArray[6] = HelperFunctions.MsOfWord(subblockToConvert.NumberOfPoints);
            returnArray[7] = HelperFunctions.LsOfWord(subblockToConvert.NumberOfPoints);

            var index = 8;
            for (var counter = 0; counter < subblockToConvert.NumberOfPoints; counter++)
            {
                // Count() is checked on every pass, so a Points list shorter than NumberOfPoints
                // switches to zero padding for the rest of the records.
                if (counter < subblockToConvert.Points.Count())
                {
                    returnArray[index++] = HelperFunctions.HiByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.HMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LoByteOfDWord(subblockToConvert.Points[counter].Time);

                    returnArray[index++] = HelperFunctions.MsOfWord((ushort) subblockToConvert.Points[counter].RFBand);
                    returnArray[index++] = HelperFunctions.LsOfWord((ushort) subblockToConvert.Points[counter].RFBand);

                    // Throws OverflowException for a Channel outside 0–65535 instead of truncating
                    // it.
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
                    // Writes the 12 bytes a real record would take, keeping later records and the
                    // total length in step with lengthBytes.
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
