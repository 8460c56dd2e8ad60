using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    /// <summary>
    /// Builds a fixed 20-byte LTETDD_RX_RSSI_REQ subblock with the same field layout as the IQ
    /// request.
    /// </summary>
    public class LtetddRXRssiRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            #region Prepare base tag information            (4 bytes)
            // Total length including the 4-byte header; written into bytes 2 and 3 as well.
            ushort requestSize = 20;
            byte[] tempBytes = new byte[requestSize];

            // The new array is all zero, so "+=" yields the plain id bytes.
            tempBytes[0] += (byte)(HelperFunctions.MsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_RSSI_REQ));
            tempBytes[1] += (byte)(HelperFunctions.LsOfWord((ushort)IsiProtocolDefinitions.LTETDD_RX_RSSI_REQ));

            tempBytes[2] += (byte)(HelperFunctions.MsOfWord(requestSize));
            tempBytes[3] += (byte)(HelperFunctions.LsOfWord(requestSize));
            #endregion

            #region Add SubBlock information
            LtetddRXRssiRequest paramsForFunctionality = subblock as LtetddRXRssiRequest;

            // Also reached when the subblock is a different type, because "as" returns null then.
            if (paramsForFunctionality == null)
            {
                throw new ArgumentNullException("ltetddRxRssiRequest");
            }

            tempBytes[4] = (byte)HelperFunctions.MsOfWord((ushort)(UInt32)(paramsForFunctionality as LtetddSubBlock).RFBand);
            tempBytes[5] = (byte)HelperFunctions.LsOfWord((ushort)(UInt32)(paramsForFunctionality as LtetddSubBlock).RFBand);

            // Throws OverflowException for a channel that does not fit in 16 bits.
            ushort chan = Convert.ToUInt16((paramsForFunctionality as LtetddSubBlock).Channel);
            tempBytes[6] = (byte)HelperFunctions.MsOfWord(chan);
            tempBytes[7] = (byte)HelperFunctions.LsOfWord(chan);

            // Casting through UInt32 to ushort keeps only the low 16 bits of the enum value.
            tempBytes[8] = (byte)HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);
            tempBytes[9] = (byte)HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.RFSignalPath);

            tempBytes[10] = (byte)HelperFunctions.MsOfWord(paramsForFunctionality.Bandwidth);
            tempBytes[11] = (byte)HelperFunctions.LsOfWord(paramsForFunctionality.Bandwidth);

            tempBytes[12] = (byte)HelperFunctions.MsOfWord(paramsForFunctionality.RadioFrameActivityAsInt16);
            tempBytes[13] = (byte)HelperFunctions.LsOfWord(paramsForFunctionality.RadioFrameActivityAsInt16);

            tempBytes[14] = (byte)HelperFunctions.MsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);
            tempBytes[15] = (byte)HelperFunctions.LsOfWord((ushort)(UInt32)paramsForFunctionality.IQSelect);

            tempBytes[16] = (byte)HelperFunctions.MsOfWord(paramsForFunctionality.ExpectedLevel);
            tempBytes[17] = (byte)HelperFunctions.LsOfWord(paramsForFunctionality.ExpectedLevel);            

            // OR with zero leaves the zeroed filler word as is; it keeps the subblock at 20 bytes.
            tempBytes[18] |= (byte)(0x00);
            tempBytes[19] |= (byte)(0x00);
            #endregion

            return tempBytes;
        }
    }
}
