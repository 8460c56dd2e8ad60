/*
 * Decodes an LTE TDD RX align response subblock from raw bytes into an LtetddRXAlignResponse.
 * ToResponseSublock moves a running offset through the buffer two bytes at a time. It checks the
 * subblock id, skips the length word, and reads status, info and a word count. It then reads that
 * many unsigned words into Data. Any id other than LTETDD_RX_ALIGN_RESP stops decoding with
 * InvalidDataException.
 */
using System;
using System.Collections.Generic;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.IO;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXAlignResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Replaced at the start of every call, so it only ever holds the trace source of the
        /// latest conversion.
        /// </summary>
        private MarvinTraceSource trace;
        public global::Nokia.NtaBlockLibrary.ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            int offset = 0;

            #region Check subblock ID
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            if (subblockId != (ushort)IsiProtocolDefinitions.LTETDD_RX_ALIGN_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            #endregion

            #region Read and ignore dedicated fields
            // The length word is read only to advance the offset; the loop below trusts the count
            // field instead, so a buffer shorter than 10 + 2 × count bytes throws
            // IndexOutOfRangeException.
            ushort subblockLenIgnored = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            #endregion

            #region Get RF subblock info
            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Read with the same signed helper as status and info, so a negative count leaves Data
            // empty; e.g. a count of 3 takes the words at bytes 10 to 15.
            int arraySize = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            #endregion

            #region Set values to the results instance
            LtetddRXAlignResponse response = new LtetddRXAlignResponse();

            response.Status = status;
            response.Info = info;

            response.Data = new List<UInt16>();
            for (int i = 0; i < arraySize; i++)
            {
                response.Data.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
                offset += 2;
            }
            #endregion

            return response;
        }
    }
}
