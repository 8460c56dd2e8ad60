/*
 * Serialises a GsmRXWaitRequest into a fixed 16-byte sub block. It writes the id and the total
 * length, then band code, channel, RF signal path, trigger level and timeout as 16-bit words,
 * MsOfWord byte first. The band goes through the same four-code switch as the GSM RSSI request.
 * The final word is zero filler that keeps the block at its declared 16 bytes.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.Trace.Communication;
using Nokia.Marvin.Media;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class GsmRxWaitRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            UInt16 length = 16;

            // The new array is all zero, so the += header writes store exactly the computed bytes.
            byte[] bytes = new byte[length];

            bytes[0] += HelperFunctions.MsOfWord((UInt16)GsmPdsSubblockId.GSM_RX_WAIT_REQ);
            bytes[1] += HelperFunctions.LsOfWord((UInt16)GsmPdsSubblockId.GSM_RX_WAIT_REQ);
            bytes[2] += HelperFunctions.MsOfWord(length);
            bytes[3] += HelperFunctions.LsOfWord(length);

            // A null argument and a sub block of another type both make as return null, and both
            // lead to ArgumentNullException.
            GsmRXWaitRequest gsmRxRssiRequest = subblock as GsmRXWaitRequest;

            if (gsmRxRssiRequest == null)
                throw new ArgumentNullException("gsmRxRssiRequest");

            // GSM450 and GSM850 give code 0, the two 900 bands give 1, GSM1800 gives 2 and GSM1900
            // gives 3. An E_GSM900 request therefore puts 0x00, 0x01 in bytes 4 and 5.
            switch (gsmRxRssiRequest.RFBand)
            {
                case GsmBand.GSM450:
                case GsmBand.GSM850:
                    bytes[4] += HelperFunctions.MsOfWord(0);
                    bytes[5] += HelperFunctions.LsOfWord(0);
                    break;
                case GsmBand.E_GSM900:
                case GsmBand.GSM900:
                    bytes[4] += HelperFunctions.MsOfWord(0);
                    bytes[5] += HelperFunctions.LsOfWord(1);
                    break;
                case GsmBand.GSM1800:
                    bytes[4] += HelperFunctions.MsOfWord(0);
                    bytes[5] += HelperFunctions.LsOfWord(2);
                    break;
                case GsmBand.GSM1900:
                    bytes[4] += HelperFunctions.MsOfWord(0);
                    bytes[5] += HelperFunctions.LsOfWord(3);
                    break;
            }


            // A channel outside 0..65535 makes Convert.ToUInt16 throw OverflowException.
            UInt16 channel = Convert.ToUInt16(gsmRxRssiRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            // The signal path enum is narrowed through int to UInt16, so only its low 16 bits are
            // sent.
            bytes[8] = HelperFunctions.MsOfWord((UInt16)(int)gsmRxRssiRequest.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((UInt16)(int)gsmRxRssiRequest.RFSignalPath);

            // TriggerLevel and Timeout go to the word splitters unchanged, with no conversion or
            // range check here.
            bytes[10] = HelperFunctions.MsOfWord(gsmRxRssiRequest.TriggerLevel);
            bytes[11] = HelperFunctions.LsOfWord(gsmRxRssiRequest.TriggerLevel);

            bytes[12] = HelperFunctions.MsOfWord(gsmRxRssiRequest.Timeout);
            bytes[13] = HelperFunctions.LsOfWord(gsmRxRssiRequest.Timeout);

            // The last word carries no field. It is written as zero so the 16 in bytes 2–3 still
            // matches the buffer.
            bytes[14] = 0;
            bytes[15] = 0;


            return bytes;
        }
    }
}
