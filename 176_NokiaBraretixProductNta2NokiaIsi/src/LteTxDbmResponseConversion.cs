/*
 * Parses an ISI LTE transmit dBm response into an LteTXDbmResponse, with the same 12-byte layout
 * as the DAC response: ID, length, status, info, band and channel. The ID must equal
 * TS_SB_NTA_LTE_TX_DBM_RESP; otherwise it is logged in hex and InvalidDataException is thrown. The
 * channel is stored in the LteChannel property rather than Channel.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxDbmResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2ResponseSubblockConverter Members
        public NtaBlockLibrary.ResponseSubBlock ToResponseSublock(byte[] bytes)
        { 
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int i = 0;

            ushort subblkId = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;

            if (subblkId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_TX_DBM_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblkId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort sublblkLen = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            //skip the length
            i += 2;

            NtaBlockLibrary.LteTXDbmResponse response = new NtaBlockLibrary.LteTXDbmResponse();

            // Status, info and band are read as signed words. Band is cast straight to LteBand
            // without checking that it names a defined member.
            response.Status = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i+= 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            response.RFBand = (NtaBlockLibrary.LteBand)HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            // Channel is the final field, read as unsigned from bytes 10 and 11. An array shorter
            // than 12 bytes throws IndexOutOfRangeException before the response is returned.
            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);

            return response;
        }
        #endregion
    }
}
