/*
 * Parses a GSM RX RSSI response sub block into a GsmRXRssiResponse by moving a running index two
 * bytes at a time. After the id check and the length word, it reads status, info, band and
 * channel. It then reads eight signed RSSI words, one for each timeslot from 0 to 7. Each pair of
 * bytes is combined by the HelperFunctions word routines in the same byte order the request
 * converters write.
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
    public class GsmRxRssiResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // A new trace source is built on every call and stored in the field, replacing the
            // previous one.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Any id other than the RSSI response id is logged in hex and rejected with
            // InvalidDataException before the body is touched.
            if ((GsmPdsSubblockId)subblockId != GsmPdsSubblockId.GSM_RX_RSSI_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            GsmRXRssiResponse response = new GsmRXRssiResponse();

            // Status, info and the RSSI values are signed words, while the id, length and channel
            // are read unsigned.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The band word is turned into UInt16 and then cast to GsmBand with no range check.
            response.RFBand = (GsmBand)(UInt16)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The eight timeslot values take bytes 12 to 27 in order: RssiTs0 at 12–13, RssiTs1 at
            // 14–15 and so on up to RssiTs7 at 26–27.
            response.RssiTs0 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs1 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs2 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs3 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs4 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs5 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.RssiTs6 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The input must hold at least 28 bytes. A shorter array makes indexing throw
            // IndexOutOfRangeException partway through, and the partly filled response is lost.
            response.RssiTs7 = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            return response;
        }
    }
}
