/*
 * Serializes a TD-SCDMA transmit DAC request into a variable-length subblock. It holds a 4-byte
 * header and eight 16-bit parameter fields, then DataSize words of control data for each of seven
 * time slots in order TS0 to TS6. The total length is padded to a multiple of four.
 * AddDacsToMessage writes each slot's words while advancing a shared offset, so the order of its
 * calls fixes the layout.
 */
using System;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxDacRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Fresh trace source per call; no state outlives a call.
        /// </summary>
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // The explicit cast throws InvalidCastException for a subblock of another type.
            TdScdmaTXDacRequest request = (TdScdmaTXDacRequest)subblock;
            // 20 bytes of header and fields, plus seven slots of DataSize two-byte words.
            ushort SUBBLOCK_SIZE =
                (ushort)(20 + (2 * (7 * request.DataSize)));

            // Make sure that the subblock is 4-byte aligned
            bool isFourByteDivided = SUBBLOCK_SIZE % 4 == 0 ? true : false;
            // 20 + 14n is always even, so it is either a multiple of four or two short of one, and
            // adding 2 is enough. DataSize 3 gives 62, padded to 64; DataSize 2 gives 48,
            // unchanged. The padding bytes stay zero.
            if (!isFourByteDivided)
            {
                SUBBLOCK_SIZE += 2;
            }

            byte[] bytes = new byte[SUBBLOCK_SIZE];

            // Fill the header       
            bytes[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DAC_REQ);
            bytes[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DAC_REQ);
            bytes[2] = HelperFunctions.MsOfWord(SUBBLOCK_SIZE);
            bytes[3] = HelperFunctions.LsOfWord(SUBBLOCK_SIZE);

            bytes[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);

            ushort channel = Convert.ToUInt16(request.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord(request.TSActivityAsInt16);
            bytes[9] = HelperFunctions.LsOfWord(request.TSActivityAsInt16);

            bytes[10] = HelperFunctions.MsOfWord(request.Modulation);
            bytes[11] = HelperFunctions.LsOfWord(request.Modulation);

            bytes[12] = HelperFunctions.MsOfWord(request.ScrambleCode);
            bytes[13] = HelperFunctions.LsOfWord(request.ScrambleCode);

            bytes[14] = HelperFunctions.MsOfWord(request.SpreadingFactor);
            bytes[15] = HelperFunctions.LsOfWord(request.SpreadingFactor);

            bytes[16] = HelperFunctions.MsOfWord(request.SyncUlId);
            bytes[17] = HelperFunctions.LsOfWord(request.SyncUlId);

            bytes[18] = HelperFunctions.MsOfWord(request.DataSize);
            bytes[19] = HelperFunctions.LsOfWord(request.DataSize);

            // Each call advances nOffset by 2 × DataSize, so TS0 data starts at 20, TS1 at 20 + 2
            // × DataSize, and so on.
            int nOffset = 20;
            AddDacsToMessage(ref nOffset, bytes, request.TS0ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS1ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS2ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS3ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS4ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS5ControlData, request.DataSize);
            AddDacsToMessage(ref nOffset, bytes, request.TS6ControlData, request.DataSize);

            return bytes;
        }

        /// <summary>
        /// Writes exactly dacSize words from tempArray at nOffset and advances nOffset past them.
        /// Array entries beyond dacSize are dropped, and missing ones are written as zero. With
        /// dacSize 3 and a 2-element array, both values are written and then 0x0000.
        /// </summary>
        private static void AddDacsToMessage(ref int nOffset, byte[] bytes, ushort[] tempArray, ushort dacSize)
        {
            for (int counter = 0; counter < dacSize; counter++)
            {
                if (counter < tempArray.Length)
                {
                    bytes[nOffset] = HelperFunctions.MsOfWord(tempArray[counter]);
                    bytes[nOffset + 1] = HelperFunctions.LsOfWord(tempArray[counter]);
                }
                else
                {
                    bytes[nOffset] = 0;
                    bytes[nOffset + 1] = 0;
                }
                nOffset = nOffset + 2;
            }
        }
    }
}
