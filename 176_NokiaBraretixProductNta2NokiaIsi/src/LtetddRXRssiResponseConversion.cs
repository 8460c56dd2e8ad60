/*
 * Decodes an LTETDD_RX_RSSI_RESP subblock into an LtetddRXRssiResponse. ToResponseSublock moves a
 * running offset through fixed two-byte fields. After checking the id and skipping the length, it
 * reads status, info, band and channel, then one signed RSSI word for each of subframes 0 to 9.
 * The layout is fixed at 32 bytes, and a shorter buffer makes indexing throw
 * IndexOutOfRangeException.
 */
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.IO;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXRssiResponseConversion : INta2ResponseSubblockConverter
    {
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
            // Only the id is validated; a mismatch is traced and rejected before any field is
            // assigned.
            if (subblockId != (ushort)IsiProtocolDefinitions.LTETDD_RX_RSSI_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            #endregion

            #region Read and ignore dedicated fields
            // The length word is not checked against the buffer; the offsets below come from the
            // fixed layout only.
            ushort subblockLenIgnored = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            #endregion

            #region Get RF subblock info
            
            LtetddRXRssiResponse response = new LtetddRXRssiResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // The band is read signed and recast through ushort, so its raw 16 bits become the
            // LteBand value.
            response.RFBand = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Channel uses the unsigned helper, unlike the signed status, info and RSSI words.
            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // RssiSf0 to RssiSf9 sit at byte offsets 12, 14, and so on up to 30.
            response.RssiSf0 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf1 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf2 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf3 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf4 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf5 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf6 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf7 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            response.RssiSf8 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Last field, read from bytes 30 and 31, so no offset step follows.
            response.RssiSf9 = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);            

            #endregion            

            return response;
        }
    }
}
