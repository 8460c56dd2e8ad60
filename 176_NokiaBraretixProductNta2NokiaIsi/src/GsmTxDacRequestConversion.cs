/*
 * Builds the variable-length request subblock for a GSM transmit DAC test from a GsmTXDacRequest.
 * An 18-byte header carries id, length, band, channel, timeslot activity, modulation, burst
 * length, data type and DataSize. Eight DAC blocks for timeslots 0 to 7 follow, each DataSize
 * 16-bit words long and written by AddDacsToMessage. The running offset advances by DataSize × 2
 * after every block, so the blocks sit back to back in slot order.
 */
namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// This class represents Gsm Tx Dac Request Conversion.
    /// </summary>
    public class GsmTxDacRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Replaced on each call and used only for the entry trace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Convert subblock to the isi message.
        /// </summary>
        /// <param name="subblock">Subblock to convert.</param>
        /// <returns>Converted isi subblock.</returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // A direct cast: a subblock of another type throws InvalidCastException here.
            var gsmTXDacRequest = (GsmTXDacRequest)subblock;

            // 16 × DataSize covers eight blocks of DataSize two-byte words, and 20 covers the 18
            // header bytes plus two trailing bytes; DataSize 3 gives 20 + 48 = 68. The sum is cast
            // to ushort, so a DataSize of 4095 or more wraps.
            ushort msgSize = (ushort)(20 + 16 * gsmTXDacRequest.DataSize);

            // To deal with padding.
            bool pad = (msgSize % 4) == 0;

            if (!pad)
            {
                msgSize += 2; // Add padding  
            }

            // The array is zero-filled. With DataSize 3 the eight blocks end at 18 + 48 = 66, so
            // bytes 66 and 67 stay zero.
            byte[] Bytes = new byte[msgSize];
            // Adding to the zero-filled array gives the same bytes as assignment.
            Bytes[0] += HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_DAC_REQ);
            Bytes[1] += HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_TX_DAC_REQ);
            Bytes[2] = HelperFunctions.MsOfWord(msgSize);
            Bytes[3] = HelperFunctions.LsOfWord(msgSize);

            if (gsmTXDacRequest == null)
            {
                throw new ArgumentNullException("gsmTXDacRequest");
            }

            // Band is written as its raw enum value in bytes 4 and 5.
            Bytes[4] = HelperFunctions.MsOfWord((ushort)gsmTXDacRequest.RFBand);
            Bytes[5] = HelperFunctions.LsOfWord((ushort)gsmTXDacRequest.RFBand);

            ushort channel = Convert.ToUInt16(gsmTXDacRequest.Channel);
            Bytes[6] = HelperFunctions.MsOfWord(channel);
            Bytes[7] = HelperFunctions.LsOfWord(channel);
            // From byte 8 the header holds timeslot activity, modulation, burst length and data
            // type. DataSize goes in bytes 16 and 17 and gives the length of every block that
            // follows.
            Bytes[8] = HelperFunctions.MsOfWord(gsmTXDacRequest.TSActivityAsInt16);
            Bytes[9] = HelperFunctions.LsOfWord(gsmTXDacRequest.TSActivityAsInt16);
            Bytes[10] = HelperFunctions.MsOfWord(gsmTXDacRequest.Modulation);
            Bytes[11] = HelperFunctions.LsOfWord(gsmTXDacRequest.Modulation);
            Bytes[12] = HelperFunctions.MsOfWord(gsmTXDacRequest.BurstLength);
            Bytes[13] = HelperFunctions.LsOfWord(gsmTXDacRequest.BurstLength);
            Bytes[14] = HelperFunctions.MsOfWord((ushort)gsmTXDacRequest.DataType);
            Bytes[15] = HelperFunctions.LsOfWord((ushort)gsmTXDacRequest.DataType);
            Bytes[16] = HelperFunctions.MsOfWord(gsmTXDacRequest.DataSize);
            Bytes[17] = HelperFunctions.LsOfWord(gsmTXDacRequest.DataSize);

            // The first DAC block starts right after the 18-byte header.
            int offset = 18;
            // Slot k's block starts at 18 + k × DataSize × 2; with DataSize 3, slot 2 starts at
            // 30.
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_0_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_1_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_2_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_3_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_4_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_5_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_6_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;
            AddDacsToMessage(offset, Bytes, gsmTXDacRequest.TS_7_DAC, gsmTXDacRequest.DataSize);
            offset += gsmTXDacRequest.DataSize * 2;

            // At this point offset is 18 + 16 × DataSize, the first byte after the last block.
            if (!pad)  // if pad is required adding to the message.
            {
                Bytes[offset] = 0x00;
                Bytes[offset + 1] = 0x00;
            }

            return Bytes;
        }

        /// <summary>
        /// Writes exactly dacSize words from nOffset: array entries while they last, then zeros. A
        /// short or empty array is zero-padded, and entries past dacSize are ignored. For example,
        /// {5, 9} with dacSize 3 writes 5, 9, 0. A null array throws NullReferenceException at
        /// tempArray.Length when dacSize is above 0. nOffset is a copy, so the caller advances its
        /// own offset.
        /// </summary>
        private static void AddDacsToMessage(int nOffset, byte[] bytes, ushort[] tempArray, ushort dacSize)
        {
            for (var i = 0; i < dacSize; ++i)
            {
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

                nOffset += sizeof(ushort);
            }
        }
    }
}
