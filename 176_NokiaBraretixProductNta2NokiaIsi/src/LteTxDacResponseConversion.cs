/*
 * Parses an ISI LTE transmit DAC response into an LteTXDacResponse. After confirming the ID
 * TS_SB_NTA_LTE_TX_DAC_RESP and stepping over the length, it reads four 16-bit words in order from
 * offsets 4, 6, 8 and 10: status, info, band and channel. The response holds no list, so the
 * method reads a fixed 12 bytes and ignores anything after them.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxDacResponseConversion : INta2ResponseSubblockConverter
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

            if (subblkId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_TX_DAC_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblkId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort sublblkLen = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            //skip the length
            i += 2;

            NtaBlockLibrary.LteTXDacResponse response = new NtaBlockLibrary.LteTXDacResponse();

            response.Status = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i+= 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            // The band word is read as signed and cast straight to LteBand, so a number with no
            // matching enum member still yields an LteBand holding that number.
            response.RFBand = (NtaBlockLibrary.LteBand)HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            // Channel is read as unsigned, unlike the signed status, info and band words. As the
            // last field, it needs no offset advance.
            response.Channel = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);

            return response;
        }
        #endregion
    }
}
