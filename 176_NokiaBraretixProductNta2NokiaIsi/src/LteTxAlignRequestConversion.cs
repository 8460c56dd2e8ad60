/*
 * Serializes an LTE transmit alignment request into a fixed 12-byte ISI subblock. After the 4-byte
 * header with TS_SB_NTA_LTE_TX_ALIGN_REQ and the length, it writes four 16-bit fields: band,
 * channel, duration and configuration pattern. Compared with the receive alignment request, it
 * carries no signal path and no expected level, which makes it four bytes shorter.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxAlignRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        /// <summary>
        /// Converts NtaBlockLibrary.LteTXAlignRequest object to RIOresource byte[].
        /// </summary>
        /// <param name="subblock"></param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);

            // A subblock of another type throws InvalidCastException at this cast.
            LteTXAlignRequest txRequest = (LteTXAlignRequest)subblock;

            // 4 header bytes plus four 2-byte fields gives 12, and the header repeats this value
            // in bytes 2 and 3.
            ushort len = 12; /* Length in bytes */

            byte[] bytes = new byte[len];

            bytes[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_ALIGN_REQ);
            bytes[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_ALIGN_REQ);
            bytes[2] = HelperFunctions.MsOfWord(len);
            bytes[3] = HelperFunctions.LsOfWord(len);

            bytes[4] = HelperFunctions.MsOfWord((ushort)txRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)txRequest.RFBand);
            // Channel goes through Convert.ToUInt16, which throws OverflowException for values
            // outside 0 to 65535.
            ushort channel = Convert.ToUInt16(txRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);
            bytes[8] = HelperFunctions.MsOfWord(txRequest.Duration);
            bytes[9] = HelperFunctions.LsOfWord(txRequest.Duration);
            bytes[10] = HelperFunctions.MsOfWord(txRequest.ConfigPattern);
            bytes[11] = HelperFunctions.LsOfWord(txRequest.ConfigPattern);
            
            return bytes;
        }

        #endregion
    }
}
