/*
 * Serializes a TD-SCDMA transmit power request into a fixed 32-byte subblock. After the 4-byte
 * header come band, channel, time-slot activity, modulation, scrambling code, spreading factor and
 * uplink sync id. One power value per time slot, TS0 to TS6, follows, each as a 16-bit field
 * written with the MsOfWord byte first. The layout through offset 17 matches the transmit DAC
 * request, with the power values in place of the data size and DAC arrays.
 */
using System;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaTxDbmRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// New trace source per call; no state is kept.
        /// </summary>
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(
                methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", 
                MethodBase.GetCurrentMethod().DeclaringType.Name);

            // The 4-byte header, seven 2-byte parameters (bytes 4–17) and seven 2-byte slot powers
            // (bytes 18–31) give 32, stored in the length field as 0x00, 0x20.
            const int SUBBLOCK_SIZE = 32;

            byte[] bytes = new byte[SUBBLOCK_SIZE];

            // Fill the header       
            bytes[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DBM_REQ);
            bytes[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_TX_DBM_REQ);
            bytes[2] += HelperFunctions.MsOfWord(SUBBLOCK_SIZE);
            bytes[3] += HelperFunctions.LsOfWord(SUBBLOCK_SIZE);

            // The as-cast turns both a null subblock and one of another type into null, so both
            // cases end in ArgumentNullException.
            TdScdmaTXDbmRequest request = subblock as TdScdmaTXDbmRequest;

            if (request == null)
            {
                throw new ArgumentNullException("lteTxDbmRequest");
            }

            bytes[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);

            // Checked conversion, so a channel outside 0–65535 throws OverflowException.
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

            // Slot powers follow in slot order, from TS0 at bytes 18–19 through TS6 at bytes
            // 30–31.
            bytes[18] = HelperFunctions.MsOfWord(request.Ts0Power);
            bytes[19] = HelperFunctions.LsOfWord(request.Ts0Power);

            bytes[20] = HelperFunctions.MsOfWord(request.Ts1Power);
            bytes[21] = HelperFunctions.LsOfWord(request.Ts1Power);

            bytes[22] = HelperFunctions.MsOfWord(request.Ts2Power);
            bytes[23] = HelperFunctions.LsOfWord(request.Ts2Power);

            bytes[24] = HelperFunctions.MsOfWord(request.Ts3Power);
            bytes[25] = HelperFunctions.LsOfWord(request.Ts3Power);

            bytes[26] = HelperFunctions.MsOfWord(request.Ts4Power);
            bytes[27] = HelperFunctions.LsOfWord(request.Ts4Power);

            bytes[28] = HelperFunctions.MsOfWord(request.Ts5Power);
            bytes[29] = HelperFunctions.LsOfWord(request.Ts5Power);

            bytes[30] = HelperFunctions.MsOfWord(request.Ts6Power);
            bytes[31] = HelperFunctions.LsOfWord(request.Ts6Power);

            return bytes;
        }
    }
}
