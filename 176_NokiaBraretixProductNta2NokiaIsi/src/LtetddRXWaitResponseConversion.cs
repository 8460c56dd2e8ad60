/*
 * Decodes an LTETDD_RX_WAIT_RESP subblock into an LtetddRXWaitResponse by reading fixed two-byte
 * fields at a running offset. The fields are id (checked), length (skipped), status, info, band,
 * channel and one signed RSSI value. The layout takes 14 bytes, and a shorter buffer throws
 * IndexOutOfRangeException. A wrong id is traced and then throws InvalidDataException.
 */
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.IO;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXWaitResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Recreated on each call from the declaring type's namespace.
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
            if (subblockId != (ushort)IsiProtocolDefinitions.LTETDD_RX_WAIT_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            #endregion

            #region Read and ignore dedicated fields
            // Read only to advance past it; decoding relies on the fixed layout, not on this
            // value.
            ushort subblockLenIgnored = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            #endregion

            #region Get RF subblock info
            
            LtetddRXWaitResponse response = new LtetddRXWaitResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // A signed read recast through ushort keeps the raw 16 bits for the LteBand value.
            response.RFBand = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Bytes 12 and 13 hold the final field, so the offset is not advanced.
            response.RSSIValue = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);       

            #endregion            

            return response;
        }
    }
}
