/*
 * Parses a WCDMA TX dBm response sub block into a WcdmaTXDbmResponse. The layout and reading steps
 * match the DAC response: an id check, then length, status, info, band and channel as 16-bit words
 * read with a running index. Only the first 12 bytes are examined, so anything beyond the channel
 * word is ignored.
 */
using System;
using System.IO;
using System.Reflection;
using Nokia.Connectivity.MessagingU;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Trace.Communication;
using Nokia.Marvin.Media;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaTxDbmResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // The trace field is rebuilt from the namespace name on every call.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Any id other than the dBm response id is traced in hex and raises
            // InvalidDataException before a response is created.
            if ((WcdmaPdsSubblockId)subblockId != WcdmaPdsSubblockId.WCDMA_TX_DBM_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            WcdmaTXDbmResponse response = new WcdmaTXDbmResponse();

            // Status and Info come from the signed word routine, and the id, length and channel
            // come from the unsigned one.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The band value is cast through UInt16 to WcdmaBand without range checking.
            response.RFBand = (WcdmaBand)(UInt16)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The channel at bytes 10–11 is the final read, so the array needs at least 12 bytes
            // or indexing throws IndexOutOfRangeException.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);

            return response;
        }
    }
}
