/*
 * Serializes a TD-SCDMA RX sync request as an 8-byte header and NumberOfPoints records of 12 bytes
 * each. Unlike the calibration requests, header bytes 4–5 carry Timeout instead of zeros. Each
 * record holds a 4-byte time and 2-byte RF band, channel, signal path and level. Declared points
 * with no matching entry in Points are padded with zeros.
 */
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using System.Linq;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxSyncRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            var className = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            this.trace = new MarvinTraceSource(className);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Throws InvalidCastException if the subblock is not a TdScdmaRXSyncRequest.
            var subblockToConvert = (TdScdmaRXSyncRequest) subblock;

            // Example: 1 point gives 8 + 12 = 20 bytes. The ushort cast keeps 16 bits, so the size
            // is exact only up to 5460 points.
            var lengthBytes = (ushort) (8 + 12*subblockToConvert.NumberOfPoints);
            var returnArray = new byte[lengthBytes];
            returnArray[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_SYNC_REQ);
            returnArray[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_SYNC_REQ);
            returnArray[2] = HelperFunctions.MsOfWord(lengthBytes);
            returnArray[3] = HelperFunctions.LsOfWord(lengthBytes);
            // Timeout fills the two header bytes that the calibration requests leave as zero.
            returnArray[4] = HelperFunctions.MsOfWord(subblockToConvert.Timeout);
            returnArray[5] = HelperFunctions.LsOfWord(subblockToConvert.Timeout);
            returnArray[6] = HelperFunctions.MsOfWord(subblockToConvert.NumberOfPoints);
            returnArray[7] = HelperFunctions.LsOfWord(subblockToConvert.NumberOfPoints);

            var index = 8;
            for (var counter = 0; counter < subblockToConvert.NumberOfPoints; counter++)
            {
                // Falls back to zero padding once counter reaches the number of supplied points;
                // points beyond NumberOfPoints are ignored.
                if (counter < subblockToConvert.Points.Count())
                {
                    returnArray[index++] = HelperFunctions.HiByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.HMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LMidByteOfDWord(subblockToConvert.Points[counter].Time);
                    returnArray[index++] = HelperFunctions.LoByteOfDWord(subblockToConvert.Points[counter].Time);

                    returnArray[index++] = HelperFunctions.MsOfWord((ushort) subblockToConvert.Points[counter].RFBand);
                    returnArray[index++] = HelperFunctions.LsOfWord((ushort) subblockToConvert.Points[counter].RFBand);


                    // Throws OverflowException when Channel is outside 0–65535.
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
                    // Exactly 12 zeros, the size of one record, so index stays aligned and ends at
                    // lengthBytes.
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
