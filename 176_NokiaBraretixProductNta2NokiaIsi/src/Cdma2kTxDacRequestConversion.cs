/*
 * Serializes a TX DAC request into a variable-size ISI subblock. The subblock has a 20-byte fixed
 * part followed by each TxControlData word as a big-endian 16-bit value, plus two zero bytes when
 * needed so the total is a multiple of four. The fixed part carries band, channel, spreading
 * factor, radio configuration, step duration, data size, and a step count derived from the data
 * length. The length written in bytes 2 and 3 already includes any padding.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxDacRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToIsiMessage call and named after the declaring type's
        /// namespace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// convert to isi message from cdma request subblock class
        /// </summary>
        /// <param name="subblock">subblock</param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            Cdma2kTXDacRequest cdma2kTxDacRequest = (Cdma2kTXDacRequest)subblock;

            // The length is 20 fixed bytes plus 2 per control word. For example, 5 words give 20 +
            // 10 = 30, and since 30 % 4 = 2 the flag is set and length becomes 32; with 6 words,
            // 32 % 4 = 0 and nothing is added.
            ushort length = (ushort)(20 + (cdma2kTxDacRequest.TxControlData.Length * 2));
            // Because 20 is a multiple of four and each word adds two, the remainder is only ever
            // 0 or 2, so two padding bytes always suffice.
            bool isMultiplesOfFour = ((length % 4) != 0) ? true : false;

            if (isMultiplesOfFour)
            {
                length += 2; // include padding
            }

            // The new array is zero-initialized, so the padding bytes counted in length hold zero
            // without further writes.
            byte[] isiMessage = new byte[length];

            isiMessage[0] = HelperFunctions.MsOfWord((ushort)(SubBlockIdentifier.CDMA2K_TX_SET_DATA_REQ_ID));                                //Subblock id
            isiMessage[1] = HelperFunctions.LsOfWord((ushort)(SubBlockIdentifier.CDMA2K_TX_SET_DATA_REQ_ID));
            isiMessage[2] = HelperFunctions.MsOfWord(length);                                              //Subblock length
            isiMessage[3] = HelperFunctions.LsOfWord(length);
            isiMessage[4] = HelperFunctions.MsOfWord((ushort)cdma2kTxDacRequest.RFBand);                           //CDMA RF Band.
            isiMessage[5] = HelperFunctions.LsOfWord((ushort)cdma2kTxDacRequest.RFBand);
            ushort channel = Convert.ToUInt16(cdma2kTxDacRequest.Channel);
            isiMessage[6] = HelperFunctions.MsOfWord(channel);                                      //CDMA channel
            isiMessage[7] = HelperFunctions.LsOfWord(channel);
            isiMessage[8] = HelperFunctions.MsOfWord(cdma2kTxDacRequest.SpreadingFactor);                                  //Spreading rate
            isiMessage[9] = HelperFunctions.LsOfWord(cdma2kTxDacRequest.SpreadingFactor);
            isiMessage[10] = HelperFunctions.MsOfWord((ushort)cdma2kTxDacRequest.RadioConfig);                             //radio configuration
            isiMessage[11] = HelperFunctions.LsOfWord((ushort)cdma2kTxDacRequest.RadioConfig);
            isiMessage[12] = HelperFunctions.MsOfWord(cdma2kTxDacRequest.StepDuration);                                   //step duration
            isiMessage[13] = HelperFunctions.LsOfWord(cdma2kTxDacRequest.StepDuration);

            isiMessage[14] = HelperFunctions.MsOfWord(cdma2kTxDacRequest.DataSize);           // data size per channel
            isiMessage[15] = HelperFunctions.LsOfWord(cdma2kTxDacRequest.DataSize);

            // The step count is the number of control words divided by DataSize, with any
            // remainder dropped by the ushort cast. For example, 7 words with DataSize 3 give 2
            // steps.
            ushort numberOfSteps = (ushort)(cdma2kTxDacRequest.TxControlData.Length / cdma2kTxDacRequest.DataSize);

            isiMessage[16] = HelperFunctions.MsOfWord(numberOfSteps);               // number of steps/channel
            isiMessage[17] = HelperFunctions.LsOfWord(numberOfSteps);

            // Zeroing bytes 18 and 19 makes the control data start at offset 20, a multiple of
            // four.
            isiMessage[18] = 0x00;                             //padding
            isiMessage[19] = 0x00;

            int position = 20;

            // Each word takes two bytes, so position ends at 20 + 2 * count, which is the length
            // before padding.
            foreach (ushort data in cdma2kTxDacRequest.TxControlData) //settings data
            {
                isiMessage[position] = HelperFunctions.MsOfWord(data);
                isiMessage[position + 1] = HelperFunctions.LsOfWord(data);
                position += 2;
            }

            // When padding applies, position points at the first of the two extra bytes, which
            // already hold zero from allocation.
            if (isMultiplesOfFour)
            {
                isiMessage[position] = 0x00;
                isiMessage[position] = 0x00;   // padding
            }
            return isiMessage;
        }
    }
}
