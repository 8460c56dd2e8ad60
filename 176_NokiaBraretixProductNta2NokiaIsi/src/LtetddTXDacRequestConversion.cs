/*
 * Encodes an LtetddTXDacRequest into a variable-length LTETDD_TX_DAC_REQ subblock. ToIsiMessage
 * sizes the buffer from DataSize, then writes a 24-byte header of id, total length and ten
 * parameter words. AddDacsToMessage then copies DataSize words from each of the ten subframe
 * arrays, SF_0_DAC to SF_9_DAC, in order. Each subframe block takes DataSize × 2 bytes, and the
 * caller advances the offset itself after each call. Every word is written MsOfWord before
 * LsOfWord.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddTXDacRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // A direct cast, so a subblock of another type throws InvalidCastException here rather
            // than the ArgumentNullException used by the other request converters.
            LtetddTXDacRequest ltetddTxDacRequest = (LtetddTXDacRequest)subblock;
            // The size is 24 header bytes plus ten subframes of DataSize two-byte words; e.g.
            // DataSize 3 gives 24 + 60 = 84 bytes, which is already a multiple of 4.
            ushort requestSize = (ushort)(24 + 20 * ltetddTxDacRequest.DataSize);

            bool needPadding = requestSize % 4 != 0;

            //Add pading if needed
            if (needPadding)
            {
                requestSize += 2;
            }

            // Zero-initialised, so any byte not written below stays 0.
            byte[] tempBytes = new byte[requestSize];

            tempBytes[0] += HelperFunctions.MsOfWord((ushort)IsiProtocolDefinitions.LTETDD_TX_DAC_REQ);
            tempBytes[1] += HelperFunctions.LsOfWord((ushort)IsiProtocolDefinitions.LTETDD_TX_DAC_REQ);

            // Plain assignment stores the final size, including any padding added above.
            tempBytes[2] = HelperFunctions.MsOfWord(requestSize);
            tempBytes[3] = HelperFunctions.LsOfWord(requestSize);

            #region Add SubBlock information
            if (ltetddTxDacRequest == null)
            {
                throw new ArgumentNullException("ltetddTXDacRequest");
            }

            // Enum fields go through UInt32 and keep only their low 16 bits.
            tempBytes[4] = HelperFunctions.MsOfWord((ushort)(UInt32)ltetddTxDacRequest.RFBand);
            tempBytes[5] = HelperFunctions.LsOfWord((ushort)(UInt32)ltetddTxDacRequest.RFBand);

            // Throws OverflowException if Channel is outside the unsigned 16-bit range.
            ushort chan = Convert.ToUInt16(ltetddTxDacRequest.Channel);
            tempBytes[6] = HelperFunctions.MsOfWord(chan);
            tempBytes[7] = HelperFunctions.LsOfWord(chan);

            tempBytes[8] = HelperFunctions.MsOfWord((ushort)(UInt32)ltetddTxDacRequest.RFSignalPath);
            tempBytes[9] = HelperFunctions.LsOfWord((ushort)(UInt32)ltetddTxDacRequest.RFSignalPath);

            // Here radio frame activity comes before bandwidth, the reverse of the IQ and RSSI
            // requests.
            tempBytes[10] = HelperFunctions.MsOfWord(ltetddTxDacRequest.RadioFrameActivityAsInt16);
            tempBytes[11] = HelperFunctions.LsOfWord(ltetddTxDacRequest.RadioFrameActivityAsInt16);

            tempBytes[12] = HelperFunctions.MsOfWord(ltetddTxDacRequest.Bandwidth);
            tempBytes[13] = HelperFunctions.LsOfWord(ltetddTxDacRequest.Bandwidth);

            tempBytes[14] = HelperFunctions.MsOfWord(ltetddTxDacRequest.ResourceBlocks);
            tempBytes[15] = HelperFunctions.LsOfWord(ltetddTxDacRequest.ResourceBlocks);

            tempBytes[16] = HelperFunctions.MsOfWord(ltetddTxDacRequest.ResourceBlockStartIndex);
            tempBytes[17] = HelperFunctions.LsOfWord(ltetddTxDacRequest.ResourceBlockStartIndex);

            tempBytes[18] = HelperFunctions.MsOfWord(ltetddTxDacRequest.CyclicPrefix);
            tempBytes[19] = HelperFunctions.LsOfWord(ltetddTxDacRequest.CyclicPrefix);

            tempBytes[20] = HelperFunctions.MsOfWord((ushort)(UInt32)ltetddTxDacRequest.Modulation);
            tempBytes[21] = HelperFunctions.LsOfWord((ushort)(UInt32)ltetddTxDacRequest.Modulation);

            // DataSize is written into bytes 22 and 23 as a signed 16-bit word; it is the same
            // count that sized the buffer.
            Int16 value = (Int16)ltetddTxDacRequest.DataSize;
            tempBytes[22] = HelperFunctions.MsOfWord(value);
            tempBytes[23] = HelperFunctions.LsOfWord(value);

            // Subframe blocks start right after the header: with DataSize 3, SF_0 uses bytes 24 to
            // 29, SF_1 bytes 30 to 35, and SF_9 ends at byte 83.
            int offset = 24;
            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_0_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_1_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_2_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_3_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_4_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_5_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_6_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_7_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_8_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            AddDacsToMessage(offset, tempBytes, ltetddTxDacRequest.SF_9_DAC, ltetddTxDacRequest.DataSize);
            offset += ltetddTxDacRequest.DataSize * 2; //times Uint16

            //Add padding
            if (needPadding)
            {
                tempBytes[offset] = 0x00;
                tempBytes[offset + 1] = 0x00;
            }
            #endregion

            return tempBytes;
        }

        /// <summary>
        /// Writes exactly dacSize words starting at nOffset; nOffset is a local copy, so the
        /// caller's offset does not move.
        /// </summary>
        private static void AddDacsToMessage(int nOffset, byte[] bytes, ushort[] tempArray, ushort dacSize)
        {
            for (int i = 0; i < dacSize; i++)
            {
                // Arrays shorter than dacSize are padded with zero words, and entries beyond
                // dacSize are ignored; e.g. dacSize 3 with {5, 6} writes 5, 6, 0.
                if (i >= tempArray.Length)
                {
                    bytes[nOffset] = 0;
                    bytes[nOffset + 1] = 0;
                }
                else
                {
                    bytes[nOffset] = HelperFunctions.MsOfWord(tempArray[i]);
                    bytes[nOffset + 1] = HelperFunctions.LsOfWord(tempArray[i]);
                }
                nOffset += 2;
            }            
        }
    }
}
