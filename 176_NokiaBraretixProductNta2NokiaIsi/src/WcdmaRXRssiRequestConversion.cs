/*
 * Serialises a WcdmaRXRssiRequest into a fixed 16-byte sub block. After the id and a length of 16,
 * it writes band, channel, RF signal path, duration, IQ select and expected level as 16-bit words,
 * each as the MsOfWord byte and then the LsOfWord byte. Unlike the GSM requests, the band enum
 * value is written as it is rather than remapped through a switch.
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
    public class WcdmaRXRssiRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;


        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            UInt16 length = 16;

            // The fresh array is zeroed, so the += writes into the header act as plain stores.
            byte[] bytes = new byte[length];

            bytes[0] += HelperFunctions.MsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_RX_RSSI_REQ);
            bytes[1] += HelperFunctions.LsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_RX_RSSI_REQ);
            bytes[2] += HelperFunctions.MsOfWord(length);
            bytes[3] += HelperFunctions.LsOfWord(length);

            // A null sub block or one of another type both fail this test and raise
            // ArgumentNullException.
            WcdmaRXRssiRequest wcdmaRXRssiRequest = subblock as WcdmaRXRssiRequest;
            if (wcdmaRXRssiRequest == null)
                throw new ArgumentNullException("wcdmaRXRssiRequest");

            // The band's own numeric enum value becomes the wire code, narrowed through int to 16
            // bits.
            bytes[4] = HelperFunctions.MsOfWord((UInt16)(int)wcdmaRXRssiRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((UInt16)(int)wcdmaRXRssiRequest.RFBand);

            // Convert.ToUInt16 throws OverflowException for a channel outside the UInt16 range.
            UInt16 channel = Convert.ToUInt16(wcdmaRXRssiRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord((UInt16)(int)wcdmaRXRssiRequest.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((UInt16)(int)wcdmaRXRssiRequest.RFSignalPath);

            // In this layout, Duration sits in bytes 10–11, between the signal path and IQ select.
            bytes[10] = HelperFunctions.MsOfWord(wcdmaRXRssiRequest.Duration);
            bytes[11] = HelperFunctions.LsOfWord(wcdmaRXRssiRequest.Duration);

            bytes[12] = HelperFunctions.MsOfWord((UInt16)(int)wcdmaRXRssiRequest.IQSelect);
            bytes[13] = HelperFunctions.LsOfWord((UInt16)(int)wcdmaRXRssiRequest.IQSelect);

            bytes[14] = HelperFunctions.MsOfWord(wcdmaRXRssiRequest.ExpectedLevel);
            bytes[15] = HelperFunctions.LsOfWord(wcdmaRXRssiRequest.ExpectedLevel);


            return bytes;
        }
    }
}
