/*
 * Serialises a WcdmaTXDacRequest into a variable-length sub block. A 16-byte header holds id,
 * length, band, channel, spreading factor, step duration, data size and step count, and the TX
 * control data words follow it. The size comes from DataSize times NumberOfSteps, rounded up to a
 * multiple of four bytes. That padded size is used both as the buffer length and as the value in
 * the length field.
 */
using System;
using System.Reflection;
using Nokia.Connectivity.MessagingU;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Trace.Communication;
using Nokia.Marvin.Media;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaTxDacRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            // The direct cast throws InvalidCastException for another sub block type. A null sub
            // block fails later with NullReferenceException when its members are read.
            WcdmaTXDacRequest wcdmaTXDacRequest = (WcdmaTXDacRequest)subblock;


            // Each step carries DataSize words of two bytes each. For example, DataSize 2 and 3
            // steps give 16 + 2·2·3 = 28 bytes.
            UInt16 length = (UInt16)(16  + 2 * wcdmaTXDacRequest.DataSize * wcdmaTXDacRequest.NumberOfSteps);
            // The header and every word are an even number of bytes, so length is always even and
            // this test only separates 2 mod 4 from 0 mod 4. With DataSize 1 and 3 steps, 22 bytes
            // becomes 24, while 28 stays 28.
            bool oddConfigData = (length % 4 != 0);

            if (oddConfigData)
            {
                length += 2;
            }

            byte[] bytes = new byte[length];


            bytes[0] = HelperFunctions.MsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_TX_DAC_REQ);
            bytes[1] = HelperFunctions.LsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_TX_DAC_REQ);

            // The padded length is written here, so the receiver sees the size including any
            // filler.
            bytes[2] = HelperFunctions.MsOfWord(length);
            bytes[3] = HelperFunctions.LsOfWord(length);

            bytes[4] = HelperFunctions.MsOfWord((UInt16)(int)wcdmaTXDacRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((UInt16)(int)wcdmaTXDacRequest.RFBand);

            UInt16 channel = Convert.ToUInt16(wcdmaTXDacRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord(wcdmaTXDacRequest.SpreadingFactor);
            bytes[9] = HelperFunctions.LsOfWord(wcdmaTXDacRequest.SpreadingFactor);

            bytes[10] = HelperFunctions.MsOfWord(wcdmaTXDacRequest.StepDuration);
            bytes[11] = HelperFunctions.LsOfWord(wcdmaTXDacRequest.StepDuration);

            bytes[12] = HelperFunctions.MsOfWord(wcdmaTXDacRequest.DataSize);
            bytes[13] = HelperFunctions.LsOfWord(wcdmaTXDacRequest.DataSize);

            bytes[14] = HelperFunctions.MsOfWord(wcdmaTXDacRequest.NumberOfSteps);
            bytes[15] = HelperFunctions.LsOfWord(wcdmaTXDacRequest.NumberOfSteps);

            // Control words are copied in enumeration order starting at byte 16. TxControlData
            // must hold no more than DataSize × NumberOfSteps words, or the writes run past the
            // buffer and throw IndexOutOfRangeException.
            int index = 16;
            foreach (UInt16 controlData in wcdmaTXDacRequest.TxControlData)
            {
                bytes[index] = HelperFunctions.MsOfWord(controlData);
                bytes[index + 1] = HelperFunctions.LsOfWord(controlData);
                index = index + 2;
            }

            // When padding was added, the last two bytes keep the zero they got at allocation.
            if (oddConfigData)
            {
                bytes[index] = 0;
                bytes[index] = 0;
            }

            return bytes;
        }
    }
}
