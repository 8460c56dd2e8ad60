/*
 * Parses a WCDMA RX RSSI response sub block into a WcdmaRXRssiResponse. It rejects any other sub
 * block id, skips past the length word, then reads status, info, band, channel and a single RSSI
 * value as consecutive 16-bit words. The byte pairs are joined by the same HelperFunctions
 * routines the request converters mirror.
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
    public class WcdmaRxRssiResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // The trace field is overwritten with a new source on every call.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);


            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // A mismatched id is logged in hex and raises InvalidDataException, so no response is
            // built for it.
            if ((WcdmaPdsSubblockId)subblockId != WcdmaPdsSubblockId.WCDMA_RX_RSSI_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }


            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;


            WcdmaRXRssiResponse response = new WcdmaRXRssiResponse();

            // Status, Info and RSSIValue use the signed MsLsToWord, and the id, length and channel
            // use the unsigned variant.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;


            // The band word is reinterpreted as UInt16 and cast to WcdmaBand without checking that
            // it is a defined member.
            response.RFBand = (WcdmaBand)(UInt16)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // RSSIValue is the final field, at bytes 12–13, so the input needs at least 14 bytes
            // or indexing throws IndexOutOfRangeException.
            response.RSSIValue = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);


            return response;
        }
    }
}
