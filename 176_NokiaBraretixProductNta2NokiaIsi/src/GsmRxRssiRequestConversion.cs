/*
 * Serialises a GsmRXRssiRequest sub block into a fixed 16-byte body of eight 16-bit fields, each
 * stored as the MsOfWord byte followed by the LsOfWord byte. The header holds the request's sub
 * block id and a length that counts all 16 bytes, header included. A switch turns the band enum
 * into a small code instead of writing it directly. Channel, timeslot activity, signal path, IQ
 * select and expected level then fill fixed slots in that order.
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
    public class GsmRxRssiRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;


        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            UInt16 length = 16;

            // A new array starts all zero, so the += writes below store the same values that plain
            // assignment would.
            byte[] bytes = new byte[length];

            bytes[0] += HelperFunctions.MsOfWord((UInt16)GsmPdsSubblockId.GSM_RX_RSSI_REQ);
            bytes[1] += HelperFunctions.LsOfWord((UInt16)GsmPdsSubblockId.GSM_RX_RSSI_REQ);
            bytes[2] += HelperFunctions.MsOfWord(length);
            bytes[3] += HelperFunctions.LsOfWord(length);

            // The as cast gives null both for a null argument and for a sub block of another type,
            // so both cases end in ArgumentNullException. The header bytes are already filled by
            // then, but the array is never returned.
            GsmRXRssiRequest gsmRxRssiRequest = subblock as GsmRXRssiRequest;

            if (gsmRxRssiRequest == null)
                throw new ArgumentNullException("gsmRxRssiRequest");

            // Bands map to codes in pairs: GSM450 and GSM850 share 0, E_GSM900 and GSM900 share 1,
            // GSM1800 is 2 and GSM1900 is 3. The receiver therefore gets the same code for both
            // members of a pair.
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


            // Convert.ToUInt16 throws OverflowException when the channel lies outside 0..65535
            // rather than truncating it.
            UInt16 channel = Convert.ToUInt16(gsmRxRssiRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            // The timeslot activity is taken from the request's TSActivityAsInt16 form.
            bytes[8] += HelperFunctions.MsOfWord(gsmRxRssiRequest.TSActivityAsInt16);
            bytes[9] += HelperFunctions.LsOfWord(gsmRxRssiRequest.TSActivityAsInt16);

            // Enums are cast to int and then to UInt16, so only their low 16 bits reach the
            // message.
            bytes[10] = HelperFunctions.MsOfWord((UInt16)(int)gsmRxRssiRequest.RFSignalPath);
            bytes[11] = HelperFunctions.LsOfWord((UInt16)(int)gsmRxRssiRequest.RFSignalPath);

            bytes[12] = HelperFunctions.MsOfWord((UInt16)(int)gsmRxRssiRequest.IQSelect);
            bytes[13] = HelperFunctions.LsOfWord((UInt16)(int)gsmRxRssiRequest.IQSelect);

            bytes[14] = HelperFunctions.MsOfWord(gsmRxRssiRequest.ExpectedLevel);
            bytes[15] = HelperFunctions.LsOfWord(gsmRxRssiRequest.ExpectedLevel);


            return bytes;
        }
    }
}
