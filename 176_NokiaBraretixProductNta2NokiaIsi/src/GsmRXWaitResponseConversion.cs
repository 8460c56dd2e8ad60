/*
 * Parses a GSM RX wait response sub block from raw bytes into a GsmRXWaitResponse. The bytes are
 * read as consecutive 16-bit words at fixed offsets: id, length, status, info, band, channel and
 * one RSSI value, each pair of bytes joined by a HelperFunctions word routine. The id is checked
 * before the body is read, so a sub block of another kind fails early.
 */
using System;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Trace.Communication;
using Nokia.Marvin.Media;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class GsmRXWaitResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // Each call creates a new trace source named after the namespace and replaces whatever
            // the field held from an earlier call.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Any other id is logged in hex and rejected with InvalidDataException before a
            // response object exists.
            if ((GsmPdsSubblockId)subblockId != GsmPdsSubblockId.GSM_RX_WAIT_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            GsmRXWaitResponse response = new GsmRXWaitResponse();

            // Status and Info go through the signed MsLsToWord, while the id, length and channel
            // use the unsigned UMsLsToWord.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The band word is turned into UInt16 before the enum cast; the value is not checked
            // against the defined GsmBand members.
            response.RFBand = (GsmBand)(UInt16)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The last field ends at byte 13, so the input must hold at least 14 bytes or array
            // indexing throws IndexOutOfRangeException.
            response.RSSIValue = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            return response;
        }
    }
}
