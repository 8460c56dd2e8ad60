/*
 * Parses a WCDMA TX DAC response sub block into a WcdmaTXDacResponse. It checks the id, then reads
 * length, status, info, band and channel as consecutive 16-bit words from the start of the array.
 * Only the first 12 bytes are read, so any bytes after the channel are ignored.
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
    public class WcdmaTxDacResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // A new trace source is created and stored on each call.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // A different id is logged in hex and aborts the parse with InvalidDataException.
            if ((WcdmaPdsSubblockId)subblockId != WcdmaPdsSubblockId.WCDMA_TX_DAC_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            WcdmaTXDacResponse response = new WcdmaTXDacResponse();

            // Status and Info are read as signed words, and the id, length and channel are read
            // unsigned.
            response.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // The band word goes through UInt16 into WcdmaBand, with no check that it is a defined
            // member.
            response.RFBand = (WcdmaBand)(UInt16)HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Channel is the last field read, at bytes 10–11, so inputs shorter than 12 bytes
            // throw IndexOutOfRangeException.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);

            return response;
        }
    }
}
