/*
 * Encodes an LtetddRXIqRequest into a fixed 20-byte LTETDD_RX_IQ_REQ subblock. ToIsiMessage writes
 * a 4-byte tag of subblock id and total length 20. Seven two-byte parameter words follow at
 * offsets 4 to 17, and a zero word fills 18 to 19. Each word is written with MsOfWord before
 * LsOfWord. Any subblock that is not an LtetddRXIqRequest, including null, is rejected with
 * ArgumentNullException.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXIqRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            #region Prepare base tag information            (4 bytes)
            // The length written into bytes 2 and 3 is this whole buffer, header included.
            ushort requestSize = 20;
            byte[] tempBytes = new byte[requestSize];

            // A new byte array starts zeroed, so += here is the same as plain assignment.
            tempBytes[0] += HelperFunctions.MsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_IQ_REQ);
            tempBytes[1] += HelperFunctions.LsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_IQ_REQ);

            tempBytes[2] += HelperFunctions.MsOfWord(requestSize);
            tempBytes[3] += HelperFunctions.LsOfWord(requestSize);
            #endregion

            #region Add SubBlock information
            // The as-cast yields null both for a null subblock and for one of another type, so
            // both cases end in the exception below.
            LtetddRXIqRequest paramsForFunctionality = subblock as LtetddRXIqRequest;

            if (paramsForFunctionality == null)
            {
                throw new ArgumentNullException("LtetddRXIqRequest");
            }

            // Enum values go through UInt32 and are then cut to 16 bits in an unchecked cast, so
            // only the low word reaches the message.
            tempBytes[4] = HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);
            tempBytes[5] = HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFBand);

            // Convert.ToUInt16 throws OverflowException instead of wrapping when Channel lies
            // outside 0 to 65535.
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

            // Bytes 18 and 19 are already zero; these assignments keep the last word of the fixed
            // 20-byte layout explicit.
            tempBytes[18] = 0;
            tempBytes[19] = 0;
            #endregion

            return tempBytes;
        }
    }
}
