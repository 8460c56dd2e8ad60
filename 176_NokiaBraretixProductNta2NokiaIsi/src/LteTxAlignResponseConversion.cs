/*
 * Parses an ISI LTE transmit alignment response into an LteTXAlignResponse, using the same layout
 * as the receive alignment response: ID, length, status, info, a count and that many 16-bit
 * entries. The ID must equal TS_SB_NTA_LTE_TX_ALIGN_RESP; otherwise the method logs it and throws
 * InvalidDataException. The entry list goes to the constructor, and status and info are assigned
 * after construction.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxAlignResponseConversion : INta2ResponseSubblockConverter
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

            if (subblkId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_TX_ALIGN_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblkId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort sublblkLen = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            //skip the length
            i += 2;

            short status = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i+= 2;
            short info = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            // A zero or negative count produces an empty list. Only the first count words after
            // offset 10 are read, and any further bytes in the array are ignored.
            short listLen = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;

            List<ushort> list = new List<ushort>();

            // Entry j is read from offset 10 + 2*j; for example, entry 2 comes from bytes 14 and
            // 15.
            for (int j = 0; j < listLen; j++)
            {
                list.Add(HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]));
                i += 2;
            }

            NtaBlockLibrary.LteTXAlignResponse response = new NtaBlockLibrary.LteTXAlignResponse(list);

            response.Status = status;
            response.Info = info;

            return response;
        }
        #endregion
    }
}
