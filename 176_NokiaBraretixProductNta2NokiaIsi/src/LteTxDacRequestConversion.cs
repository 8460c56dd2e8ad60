/*
 * Serializes an LTE transmit DAC request into an ISI subblock whose size depends on DataSize.
 * ToIsiMessage writes a 4-byte header with TS_SB_NTA_LTE_TX_DAC_REQ and the length. Ten 16-bit
 * setting fields follow, from band through DataSize, and then the ten arrays SF_0_DAC to SF_9_DAC
 * in that order. AddDacsToMessage writes each array as exactly DataSize words, so every array
 * section has the same width however many values the caller supplied.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteTxDacRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

        /// <summary>
        /// Writes dacSize words starting at nOffset, taking tempArray[i] where it exists and zero
        /// beyond its end; entries past dacSize are dropped. Because nOffset is a value parameter,
        /// the caller must advance its own offset by dacSize*2 after each call.
        /// </summary>
        private static void AddDacsToMessage(int nOffset, byte[] bytes, ushort[] tempArray, ushort dacSize)
        {
            //add dacs
            for (int i = 0; i < dacSize; i++)
            {
                // With dacSize 4 and a 2-element array, words 0 and 1 come from the array and
                // words 2 and 3 are written as zero.
                if (i < tempArray.Length)
                {
                    bytes[nOffset] = HelperFunctions.MsOfWord(tempArray[i]);
                    bytes[nOffset + 1] = HelperFunctions.LsOfWord(tempArray[i]);
                }
                else
                {
                    bytes[nOffset] = 0;
                    bytes[nOffset + 1] = 0;
                }
                nOffset += 2;
            }
        }

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);

            LteTXDacRequest txRequest = (LteTXDacRequest)subblock;

            // The size is 24 bytes of header and settings plus ten arrays of DataSize words at 2
            // bytes each, so DataSize 4 gives 24 + 80 = 104 bytes.
            ushort nLength = (ushort)(24 + 20*txRequest.DataSize);
            //need padding so divide by 4
            bool needPadding = ((nLength) % 4) != 0;
            if (needPadding) // now it cannot be divided by 4, we need padding
            {
                nLength += 2;
            }

            byte[] bytes = new byte[nLength];

            bytes[0] |= HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_DAC_REQ);
            bytes[1] |= HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_TX_DAC_REQ);
            // The header records nLength after any padding adjustment, so it equals the allocated
            // array size.
            bytes[2] = HelperFunctions.MsOfWord(nLength);
            bytes[3] = HelperFunctions.LsOfWord(nLength);

            if (txRequest == null)
            {
                throw new ArgumentNullException("lteTxDacRequest");
            }

            // Bytes 4 to 21 carry the same fields, in the same order, as LteTxDbmRequestConversion
            // writes. This request then puts DataSize at bytes 22 and 23 where that one starts its
            // power words.
            bytes[4] = HelperFunctions.MsOfWord((ushort)txRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)txRequest.RFBand);
            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535.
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
            // DataSize is written into the block so the receiver can locate each of the ten
            // arrays, which all have this many words.
            bytes[22] = HelperFunctions.MsOfWord(txRequest.DataSize);
            bytes[23] = HelperFunctions.LsOfWord(txRequest.DataSize);

            // The running offset starts right after the fixed part and grows by DataSize*2 after
            // each array, so array k begins at 24 + k*2*DataSize. With DataSize 4, SF_3_DAC starts
            // at byte 48.
            int nOffset = 24;

            //add dacs
            AddDacsToMessage(nOffset, bytes, txRequest.SF_0_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_1_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_2_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_3_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_4_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_5_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_6_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_7_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_8_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;
            AddDacsToMessage(nOffset, bytes, txRequest.SF_9_DAC, txRequest.DataSize);
            nOffset += txRequest.DataSize*2;

            if (needPadding)
            {
                bytes[nOffset] = bytes[nOffset];
                bytes[nOffset + 1] = bytes[nOffset + 1];
            }

            return bytes;
        }

        #endregion
    }
}
