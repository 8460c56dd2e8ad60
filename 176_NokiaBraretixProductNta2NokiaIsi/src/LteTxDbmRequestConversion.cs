/*
 * Serializes an LTE transmit dBm request into a fixed 44-byte ISI subblock. After the 4-byte
 * header with TS_SB_NTA_LTE_TX_DBM_REQ and the length, bytes 4 to 21 hold the same nine setting
 * words as the DAC request. Bytes 22 to 41 hold ten power words, Sf0Power to Sf9Power, at two
 * bytes each. The final two bytes are left at zero, which brings the size to 44.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxDbmRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);

            
            // The size adds up as 4 header bytes, nine 2-byte settings, ten 2-byte power values
            // and 2 trailing bytes: 4 + 18 + 20 + 2 = 44.
            ushort len = 44; /* Length in bytes */

            byte[] bytes = new byte[len];

            // The new array is all zero, so these OR assignments store the ID and length just as
            // plain assignments would.
            bytes[0] |= HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_DBM_REQ);
            bytes[1] |= HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_DBM_REQ);
            bytes[2] |= HelperFunctions.MsOfWord(len);
            bytes[3] |= HelperFunctions.LsOfWord(len);     

            // A null subblock casts to null and reaches the check below, while a subblock of
            // another type throws InvalidCastException at this cast.
            LteTXDbmRequest txRequest = ((LteTXDbmRequest)subblock);

            if (txRequest == null)
            {
                throw new ArgumentNullException("lteTxDbmRequest");
            }

            bytes[4] = HelperFunctions.MsOfWord((ushort)txRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)txRequest.RFBand);
            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535 rather
            // than truncating it.
            ushort channel = Convert.ToUInt16(txRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);
            bytes[8] = HelperFunctions.MsOfWord((ushort)txRequest.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((ushort)txRequest.RFSignalPath);
            bytes[10] = HelperFunctions.MsOfWord(txRequest.SFActivityAsInt16);
            bytes[11] = HelperFunctions.LsOfWord(txRequest.SFActivityAsInt16);
            bytes[12] = HelperFunctions.MsOfWord(txRequest.Bandwidth);
            bytes[13] = HelperFunctions.LsOfWord(txRequest.Bandwidth);
            bytes[14] = HelperFunctions.MsOfWord(txRequest.ResourceBlocks);
            bytes[15] = HelperFunctions.LsOfWord(txRequest.ResourceBlocks);
            bytes[16] = HelperFunctions.MsOfWord(txRequest.ResourceBlockStartIndex);
            bytes[17] = HelperFunctions.LsOfWord(txRequest.ResourceBlockStartIndex);
            bytes[18] = HelperFunctions.MsOfWord(txRequest.CyclicPrefix);
            bytes[19] = HelperFunctions.LsOfWord(txRequest.CyclicPrefix);
            bytes[20] = HelperFunctions.MsOfWord((ushort)txRequest.Modulation);
            bytes[21] = HelperFunctions.LsOfWord((ushort)txRequest.Modulation);
            // Power word k sits at byte 22 + 2*k; for example, Sf5Power fills bytes 32 and 33.
            bytes[22] = HelperFunctions.MsOfWord(txRequest.Sf0Power);
            bytes[23] = HelperFunctions.LsOfWord(txRequest.Sf0Power);
            bytes[24] = HelperFunctions.MsOfWord(txRequest.Sf1Power);
            bytes[25] = HelperFunctions.LsOfWord(txRequest.Sf1Power);
            bytes[26] = HelperFunctions.MsOfWord(txRequest.Sf2Power);
            bytes[27] = HelperFunctions.LsOfWord(txRequest.Sf2Power);
            bytes[28] = HelperFunctions.MsOfWord(txRequest.Sf3Power);
            bytes[29] = HelperFunctions.LsOfWord(txRequest.Sf3Power);
            bytes[30] = HelperFunctions.MsOfWord(txRequest.Sf4Power);
            bytes[31] = HelperFunctions.LsOfWord(txRequest.Sf4Power);
            bytes[32] = HelperFunctions.MsOfWord(txRequest.Sf5Power);
            bytes[33] = HelperFunctions.LsOfWord(txRequest.Sf5Power);
            bytes[34] = HelperFunctions.MsOfWord(txRequest.Sf6Power);
            bytes[35] = HelperFunctions.LsOfWord(txRequest.Sf6Power);
            bytes[36] = HelperFunctions.MsOfWord(txRequest.Sf7Power);
            bytes[37] = HelperFunctions.LsOfWord(txRequest.Sf7Power);
            bytes[38] = HelperFunctions.MsOfWord(txRequest.Sf8Power);
            bytes[39] = HelperFunctions.LsOfWord(txRequest.Sf8Power);
            bytes[40] = HelperFunctions.MsOfWord(txRequest.Sf9Power);
            bytes[41] = HelperFunctions.LsOfWord(txRequest.Sf9Power);
            // Bytes 42 and 43 are never given a value of their own, so they keep the zero they got
            // at allocation.
            bytes[42] = bytes[42];
            bytes[43] = bytes[43];
            
            return bytes;
        }

        #endregion
    }
}
