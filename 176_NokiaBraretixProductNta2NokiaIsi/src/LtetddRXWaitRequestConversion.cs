/*
 * Encodes an LtetddRXWaitRequest into a fixed 20-byte LTETDD_RX_WAIT_REQ subblock. ToIsiMessage
 * writes the id and total length as the 4-byte tag. Eight parameter words follow: band, channel,
 * signal path, bandwidth, IQ selection, trigger level, trigger mode and timeout, each written
 * MsOfWord before LsOfWord. Unlike the IQ and RSSI requests, it has no radio frame activity word
 * and no trailing zero word; the timeout fills bytes 18 and 19. A null subblock or one of another
 * type raises ArgumentNullException.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXWaitRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            #region Prepare base tag information            (4 bytes)
            ushort requestSize = 20;
            byte[] tempBytes = new byte[requestSize];

            // The buffer starts zeroed, so += writes each header byte as is.
            tempBytes[0] += HelperFunctions.MsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_WAIT_REQ);
            tempBytes[1] += HelperFunctions.LsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_WAIT_REQ);

            tempBytes[2] += HelperFunctions.MsOfWord(requestSize);
            tempBytes[3] += HelperFunctions.LsOfWord(requestSize);
            #endregion

            #region Add SubBlock information
            // The as-cast returns null both for a null subblock and for a wrong type, and the
            // check below turns either into the same exception.
            LtetddRXWaitRequest paramsForFunctionality = subblock as LtetddRXWaitRequest;

            if (paramsForFunctionality == null)
            {
                throw new ArgumentNullException("ltetddRxWaitRequest");
            }

            // Enum fields pass through UInt32 and are truncated to their low 16 bits.
            tempBytes[4] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);
            tempBytes[5] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);

            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535 instead
            // of wrapping.
            ushort chan = Convert.ToUInt16(paramsForFunctionality.Channel);
            tempBytes[6] = HelperFunctions.MsOfWord(chan);
            tempBytes[7] = HelperFunctions.LsOfWord(chan);

            tempBytes[8] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);
            tempBytes[9] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);

            tempBytes[10] = HelperFunctions.MsOfWord(paramsForFunctionality.Bandwidth);
            tempBytes[11] = HelperFunctions.LsOfWord(paramsForFunctionality.Bandwidth);
                                    
            tempBytes[12] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);
            tempBytes[13] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);

            tempBytes[14] = HelperFunctions.MsOfWord( paramsForFunctionality.TriggerLevel);
            tempBytes[15] = HelperFunctions.LsOfWord( paramsForFunctionality.TriggerLevel);

            tempBytes[16] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.TriggerMode);
            tempBytes[17] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.TriggerMode);

            // OR into zeroed bytes stores the timeout word unchanged.
            tempBytes[18] |= HelperFunctions.MsOfWord(paramsForFunctionality.Timeout);
            tempBytes[19] |= HelperFunctions.LsOfWord(paramsForFunctionality.Timeout);
            #endregion

            return tempBytes;
        }
    }
}
