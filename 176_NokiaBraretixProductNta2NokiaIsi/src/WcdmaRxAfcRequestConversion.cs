/*
 * Serializes a single-point WCDMA receive AFC calibration request into a fixed 20-byte subblock.
 * The subblock has a 4-byte header with the subblock id and length, four fixed bytes, and then one
 * 12-byte measurement point. ToIsiMessage casts the incoming SubBlock to WcdmaRXAfcCalibRequest,
 * fills the array strictly in offset order and returns it. Each 16-bit field is written as the
 * MsOfWord byte followed by the LsOfWord byte. The 32-bit time is written from HiByteOfDWord down
 * to LoByteOfDWord.
 */
using System;
using System.Reflection;

using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;



namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxAfcRequestConversion : INta2SubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Trace source that ToIsiMessage rebuilds on every call, so it carries nothing from one
        /// conversion to the next.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2SubblockConverter Members
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // Any other SubBlock type makes this cast throw InvalidCastException. A null subblock
            // passes the cast and then fails at the first Point access.
            WcdmaRXAfcCalibRequest wcdmaRxAfcRequest = (WcdmaRXAfcCalibRequest)subblock;

            // 20 = 4 header bytes + 4 fixed bytes + 12 bytes for the single point. The same value
            // goes into the length field at bytes 2 and 3, so the size and the field must change
            // together.
            ushort byteArrayLenght = 20;
            byte[] parameters = new Byte[byteArrayLenght];
            parameters[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_AFC_CALIB_REQ);
            parameters[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_AFC_CALIB_REQ);
            parameters[2] = HelperFunctions.MsOfWord(byteArrayLenght);
            parameters[3] = HelperFunctions.LsOfWord(byteArrayLenght);
            // Bytes 4 to 7 are fixed at 0, 0, 0, 1. The multi-point requests in this namespace put
            // two zero bytes and the point count at the same offsets, and here that count is one.
            parameters[4] = 0;
            parameters[5] = 0;
            parameters[6] = 0;
            parameters[7] = 1;

            var position = 8;
            parameters[position++] = HelperFunctions.HiByteOfDWord(wcdmaRxAfcRequest.Point.Time);
            parameters[position++] = HelperFunctions.HMidByteOfDWord(wcdmaRxAfcRequest.Point.Time);
            parameters[position++] = HelperFunctions.LMidByteOfDWord(wcdmaRxAfcRequest.Point.Time);
            parameters[position++] = HelperFunctions.LoByteOfDWord(wcdmaRxAfcRequest.Point.Time);
            parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxAfcRequest.Point.RFBand);
            parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxAfcRequest.Point.RFBand);
            // If Channel is a numeric value outside 0 to 65535, Convert.ToUInt16 throws
            // OverflowException rather than wrapping.
            ushort channel = Convert.ToUInt16(wcdmaRxAfcRequest.Point.Channel);
            parameters[position++] = HelperFunctions.MsOfWord(channel);
            parameters[position++] = HelperFunctions.LsOfWord(channel);
            parameters[position++] = HelperFunctions.MsOfWord((ushort)wcdmaRxAfcRequest.Point.RFSignalPath);
            parameters[position++] = HelperFunctions.LsOfWord((ushort)wcdmaRxAfcRequest.Point.RFSignalPath);
            parameters[position++] = HelperFunctions.MsOfWord(wcdmaRxAfcRequest.Point.Level);
            // This is index 19, the last byte, so position is not advanced. The point fills
            // offsets 8 to 19 exactly.
            parameters[position] = HelperFunctions.LsOfWord(wcdmaRxAfcRequest.Point.Level);

            return parameters;
        }

        #endregion
    }
}
