/*
 * Encodes a WcdmaTXDbmRequest as a variable-length subblock. It writes the WCDMA TX dBm id word
 * and a length word. Band, channel, spreading factor, step duration and step count follow, then
 * one 16-bit power word per entry of the Power array. NumberOfSteps sets the size: 14 bytes plus
 * two per step, rounded up to a multiple of four, and the header carries that rounded length. Each
 * word is written with its MsOfWord byte first.
 */
using System;
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaTxDbmRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // A SubBlock of any other type throws InvalidCastException.
            WcdmaTXDbmRequest request = (WcdmaTXDbmRequest)subblock;

            // 14 + 2n is even, so it is either a multiple of four or two short of one. One step
            // gives 16 with no padding, and two steps give 18, padded to 20.
            ushort messages_length = (ushort)(14 + 2*request.NumberOfSteps);
            bool isAlignmentNeeded = !(messages_length%4 == 0);
            if (isAlignmentNeeded)
            {
                messages_length = (ushort)(messages_length + 2);
            }
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_TX_DBM_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_TX_DBM_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            // The band goes through a ushort cast, so only its numeric value is sent.
            isi_message[4] = HelperFunctions.MsOfWord((ushort)request.RFBand);
            isi_message[5] = HelperFunctions.LsOfWord((ushort)request.RFBand);
            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535, where a
            // plain cast would wrap instead.
            ushort channel = Convert.ToUInt16(request.Channel);
            isi_message[6] = HelperFunctions.MsOfWord(channel);
            isi_message[7] = HelperFunctions.LsOfWord(channel);
            // Bytes 8 to 13 carry SpreadingFactor, StepDuration and NumberOfSteps in that order.
            isi_message[8] = HelperFunctions.MsOfWord(request.SpreadingFactor);
            isi_message[9] = HelperFunctions.LsOfWord(request.SpreadingFactor);
            isi_message[10] = HelperFunctions.MsOfWord(request.StepDuration);
            isi_message[11] = HelperFunctions.LsOfWord(request.StepDuration);
            isi_message[12] = HelperFunctions.MsOfWord(request.NumberOfSteps);
            isi_message[13] = HelperFunctions.LsOfWord(request.NumberOfSteps);
            int pointer = 14;
            // Power words go from offset 14 onward, one per array entry. The array has room for
            // NumberOfSteps words plus any padding, so a longer Power array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < request.Power.Length; i++)
            {
                ushort val = request.Power[i];
                isi_message[pointer] = HelperFunctions.MsOfWord(val);
                isi_message[pointer + 1] = HelperFunctions.LsOfWord(val);
                pointer = pointer + 2;
            }

            // The array is zero-filled when created, so any padding bytes after the last power
            // word are 0x00.
            if (isAlignmentNeeded)
            {
                isi_message[pointer] = 0x00;  //alignment;
                isi_message[pointer] = 0x00;
            }
            return isi_message;
        }
    }
}
