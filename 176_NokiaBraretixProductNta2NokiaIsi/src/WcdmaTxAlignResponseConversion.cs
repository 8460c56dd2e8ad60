/*
 * Parses a WCDMA TX align response, the only variable-length response among these converters.
 * After checking the id, it reads the length, status and info words. It then reads a count word
 * that gives how many 16-bit step status entries follow, and collects those entries into a list.
 * The list is passed to the WcdmaTXAlignResponse constructor, so status and info are kept in
 * locals and assigned after construction.
 */
using System;
using System.Collections.Generic;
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
    public class WcdmaTxAlignResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // Each call replaces the trace field with a new source named after the namespace.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            UInt16 subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);
            index += 2;

            // Any id other than the align response id is logged in hex and rejected with
            // InvalidDataException.
            if ((WcdmaPdsSubblockId)subblockId != WcdmaPdsSubblockId.WCDMA_TX_ALIGN_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}",
                       System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            UInt16 length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;
             // Status and info are signed 16-bit values, held in locals until the response object
             // can be built from the finished list.
             Int16 status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;
             Int16 info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;

             // The entry count comes from the message itself. With a count of 3 the loop reads
             // bytes 10–15, so the input needs 10 + 2 × count bytes in all.
             UInt16 patternLength = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);

            index += 2;
            List<UInt16> StepIDStatus = new List<UInt16>();
            // Each pass reads one unsigned word and moves the index by two. A count of zero yields
            // an empty list, and a count larger than the data makes indexing throw
            // IndexOutOfRangeException.
            for (int i = 0; i < patternLength; i++)
            {
                StepIDStatus.Add(HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]));
                index += 2;
            }

            WcdmaTXAlignResponse response = new WcdmaTXAlignResponse(StepIDStatus);

            response.Status = status;
            response.Info = info;
            return response;
        }
    }
}
