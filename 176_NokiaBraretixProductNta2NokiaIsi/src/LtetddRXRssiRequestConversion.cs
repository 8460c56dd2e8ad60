/*
 * Encodes an LtetddRXRssiRequest into a fixed 20-byte LTETDD_RX_RSSI_REQ subblock. Its layout
 * matches the IQ request in this document word for word. Id and total length fill bytes 0 to 3.
 * Band, channel, signal path, bandwidth, radio frame activity, IQ selection and expected level
 * fill offsets 4 to 17, and a zero word fills 18 to 19. Each word is written with MsOfWord before
 * LsOfWord. A subblock of any other type, or null, is rejected with ArgumentNullException.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXRssiRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Overwritten with a new trace source on every call.
        /// </summary>
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            #region Prepare base tag information            (4 bytes)
            // This total size is both the allocation and the length word in bytes 2 and 3.
            ushort requestSize = 20;
            byte[] tempBytes = new byte[requestSize];

            // The new array is zeroed, so += stores the byte unchanged.
            tempBytes[0] += HelperFunctions.MsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_RSSI_REQ);
            tempBytes[1] += HelperFunctions.LsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_RSSI_REQ);

            tempBytes[2] += HelperFunctions.MsOfWord(requestSize);
            tempBytes[3] += HelperFunctions.LsOfWord(requestSize);
            #endregion

            #region Add SubBlock information
            LtetddRXRssiRequest paramsForFunctionality = subblock as LtetddRXRssiRequest;

            if (paramsForFunctionality == null)
            {
                throw new ArgumentNullException("ltetddRxRssiRequest");
            }

            // Enum fields are widened to UInt32 and then truncated to 16 bits, keeping only the
            // low word.
            tempBytes[4] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);
            tempBytes[5] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);

            // Throws OverflowException when Channel does not fit in an unsigned 16-bit value.
            ushort chan = Convert.ToUInt16(paramsForFunctionality.Channel);
            tempBytes[6] = HelperFunctions.MsOfWord(chan);
            tempBytes[7] = HelperFunctions.LsOfWord(chan);

            tempBytes[8] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);
            tempBytes[9] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);

            tempBytes[10] = HelperFunctions.MsOfWord(paramsForFunctionality.Bandwidth);
            tempBytes[11] = HelperFunctions.LsOfWord(paramsForFunctionality.Bandwidth);

            tempBytes[12] = HelperFunctions.MsOfWord(paramsForFunctionality.RadioFrameActivityAsInt16);
            tempBytes[13] = HelperFunctions.LsOfWord(paramsForFunctionality.RadioFrameActivityAsInt16);

            tempBytes[14] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);
            tempBytes[15] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);

            tempBytes[16] = HelperFunctions.MsOfWord(paramsForFunctionality.ExpectedLevel);
            tempBytes[17] = HelperFunctions.LsOfWord(paramsForFunctionality.ExpectedLevel);            

            // OR with zero leaves the zeroed trailing word unchanged.
            tempBytes[18] |= 0x00;
            tempBytes[19] |= 0x00;
            #endregion

            return tempBytes;
        }
    }
}
