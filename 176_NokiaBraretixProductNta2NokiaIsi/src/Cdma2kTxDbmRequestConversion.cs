/*
 * Serializes a TX dBm request into a variable-size ISI subblock. The subblock has a 16-byte fixed
 * part (identifier, length, band, channel, spreading factor, radio configuration, step duration,
 * step count) followed by one 16-bit power value per Power entry, most significant byte first. Two
 * zero bytes are appended when needed so the length is a multiple of four, and the written length
 * includes them. NumberOfSteps sizes the buffer, while Power supplies the values that fill it.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxDbmRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToIsiMessage call and named after the declaring type's
        /// namespace.
        /// </summary>
        private MarvinTraceSource trace;
        /// <summary>
        /// convert to isi message from cdma subblock class
        /// </summary>
        /// <param name="subblock">subblock</param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            Cdma2kTXDbmRequest cdma2kTxDbmRequest = (Cdma2kTXDbmRequest)subblock;

            // The length is 16 fixed bytes plus 2 per step. For example, NumberOfSteps 3 gives 22,
            // and 22 % 4 = 2 pads it to 24, while 4 steps give 24 with no padding.
            ushort length = (ushort)(16 + (cdma2kTxDbmRequest.NumberOfSteps * 2));
            // Because 16 is a multiple of four and each step adds two, the remainder is only 0 or
            // 2, so two padding bytes always suffice.
            bool isMultiplesOfFour = ((length % 4) != 0) ? true : false;

            if (isMultiplesOfFour)
            {
                length += 2; // include padding
            }

            // The new array is zero-initialized, so any padding bytes read as zero.
            byte[] isiMessage = new byte[length];

            isiMessage[0] = HelperFunctions.MsOfWord((ushort)(SubBlockIdentifier.CDMA2K_TX_SET_PUT_DBM_REQ_ID));                                //Subblock id
            isiMessage[1] = HelperFunctions.LsOfWord((ushort)(SubBlockIdentifier.CDMA2K_TX_SET_PUT_DBM_REQ_ID));
            isiMessage[2] = HelperFunctions.MsOfWord(length);                                              //Subblock length
            isiMessage[3] = HelperFunctions.LsOfWord(length);
            isiMessage[4] = HelperFunctions.MsOfWord((ushort)cdma2kTxDbmRequest.RFBand);                           //CDMA RF Band.
            isiMessage[5] = HelperFunctions.LsOfWord((ushort)cdma2kTxDbmRequest.RFBand);
            ushort channel = Convert.ToUInt16(cdma2kTxDbmRequest.Channel);
            isiMessage[6] = HelperFunctions.MsOfWord(channel);                                      //CDMA channel
            isiMessage[7] = HelperFunctions.LsOfWord(channel);
            isiMessage[8] = HelperFunctions.MsOfWord(cdma2kTxDbmRequest.SpreadingFactor);                                  //Spreading rate
            isiMessage[9] = HelperFunctions.LsOfWord(cdma2kTxDbmRequest.SpreadingFactor);
            isiMessage[10] = HelperFunctions.MsOfWord((ushort)cdma2kTxDbmRequest.RadioConfig);                             //radio configuration
            isiMessage[11] = HelperFunctions.LsOfWord((ushort)cdma2kTxDbmRequest.RadioConfig);
            isiMessage[12] = HelperFunctions.MsOfWord(cdma2kTxDbmRequest.StepDuration);                                   //step duration
            isiMessage[13] = HelperFunctions.LsOfWord(cdma2kTxDbmRequest.StepDuration);
            isiMessage[14] = HelperFunctions.MsOfWord(cdma2kTxDbmRequest.NumberOfSteps);                                  //number of steps
            isiMessage[15] = HelperFunctions.LsOfWord(cdma2kTxDbmRequest.NumberOfSteps);

            int position = 16;

            // The loop writes every Power entry starting at offset 16, so Power is expected to
            // hold NumberOfSteps values to fill the length computed above.
            foreach (short data in cdma2kTxDbmRequest.Power)
            {
                // Casting short to ushort keeps the two's-complement bits; for example, -10
                // becomes 0xFFF6 and is written as 0xFF, 0xF6.
                ushort powerSetting = (ushort)data;
                isiMessage[position] = HelperFunctions.MsOfWord(powerSetting);
                isiMessage[position + 1] = HelperFunctions.LsOfWord(powerSetting);
                position += 2;
            }

            // When padding applies, position is at the first padding byte, which is already zero
            // from allocation.
            if (isMultiplesOfFour)
            {
                isiMessage[position] = 0x00;
                isiMessage[position] = 0x00;   // padding
            }
            return isiMessage;
        }

    }
}
