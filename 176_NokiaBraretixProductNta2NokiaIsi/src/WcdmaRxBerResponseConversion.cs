/*
 * Decodes a WCDMA RX BER response from raw bytes into a WcdmaRXBerResponse. The leading word is
 * checked against the shared BER response subblock id. A mismatch is logged as an error with the
 * id in hex, and InvalidDataException is thrown. Otherwise the remaining words are read at fixed
 * two-byte steps, with p tracking the position.
 */
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using System.IO;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxBerResponseConversion : INta2ResponseSubblockConverter
    {
        private Marvin.Utilities.MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {

            System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new Marvin.Utilities.MarvinTraceSource(thisMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            int p = 0; //byte array raed position
            ushort subBlockId;
            // Positions: id 0–1, length 2–3, status 4–5, info 6–7, band 8–9, channel 10–11, BER
            // 12–13. Fewer than 14 input bytes ends in IndexOutOfRangeException.
            subBlockId = HelperFunctions.UMsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_BER_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);

                throw new InvalidDataException("Wrong subblock id reseived");
            }
            

            WcdmaRXBerResponse resp = new WcdmaRXBerResponse();
            ushort subBlockLen = HelperFunctions.UMsLsToWord(bytes[p], bytes[p+1]); p+=2;          
            resp.Status = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;
            resp.Info = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]);   p += 2;
            // The decoded word passes through ushort before the WcdmaBand cast, so the band takes
            // the unsigned 16-bit value.
            resp.RFBand = (WcdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p+1]); p+=2;
            ushort channel = (ushort)HelperFunctions.MsLsToWord(bytes[p], bytes[p+1]);
            resp.Channel = channel; p += 2;
            resp.Ber = HelperFunctions.MsLsToWord(bytes[p], bytes[p + 1]); p += 2;

            return resp;
        }
    }
}
