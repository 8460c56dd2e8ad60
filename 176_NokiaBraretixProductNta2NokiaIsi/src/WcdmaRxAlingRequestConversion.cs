/*
 * Serializes a WCDMA receive align request into a fixed 16-byte subblock. After the subblock id
 * and length come six 16-bit fields: band, channel, signal path, expected level, duration and
 * config pattern. Unlike the other request converters here, it has no fixed bytes, no point list
 * and no zero padding. Each word is written as the MsOfWord byte followed by the LsOfWord byte at
 * a hard-coded offset.
 */
using System;
using System.Reflection;

using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;


namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxAlingRequestConversion : INta2SubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Rebuilt at the start of each ToIsiMessage call; no state is kept in it between calls.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion


        #region INta2SubblockConverter Members
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            // 16 = 4 header bytes + six 2-byte fields. This value is also written as the length
            // field, so adding a field means raising it and extending the offsets below.
            ushort byteArrayLenght = 16;
            byte[] parameters = new Byte[byteArrayLenght];
            // A new byte array starts zeroed, so += here gives the same result as plain
            // assignment.
            parameters[0] += HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_ALIGN_REQ);
            parameters[1] += HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_ALIGN_REQ);
            parameters[2] += HelperFunctions.MsOfWord(byteArrayLenght);
            parameters[3] += HelperFunctions.LsOfWord(byteArrayLenght);
            // The header is filled in before this cast. A SubBlock of another type throws
            // InvalidCastException here, and a null one passes the cast and is caught by the check
            // that follows.
            WcdmaRXAlignRequest WcdmaRxAlignRequest = (WcdmaRXAlignRequest)subblock;
            if (WcdmaRxAlignRequest == null)
                throw new ArgumentNullException("wcdmaRxAlignRequest");
            var rfBand = WcdmaRxAlignRequest.RFBand;
            parameters[4] = HelperFunctions.MsOfWord((UInt16)rfBand);
            parameters[5] = HelperFunctions.LsOfWord((UInt16)rfBand);
            // If Channel is a numeric value outside 0 to 65535, Convert.ToUInt16 throws
            // OverflowException instead of truncating.
            ushort channel = Convert.ToUInt16(WcdmaRxAlignRequest.Channel);
            parameters[6] = HelperFunctions.MsOfWord(channel);
            parameters[7] = HelperFunctions.LsOfWord(channel);
            parameters[8] = HelperFunctions.MsOfWord((UInt16)WcdmaRxAlignRequest.RFSignalPath);
            parameters[9] = HelperFunctions.LsOfWord((UInt16)WcdmaRxAlignRequest.RFSignalPath);
            parameters[10] = HelperFunctions.MsOfWord(WcdmaRxAlignRequest.ExpectedLevel);
            parameters[11] = HelperFunctions.LsOfWord(WcdmaRxAlignRequest.ExpectedLevel);
            parameters[12] = HelperFunctions.MsOfWord(WcdmaRxAlignRequest.Duration);
            parameters[13] = HelperFunctions.LsOfWord(WcdmaRxAlignRequest.Duration);
            parameters[14] = HelperFunctions.MsOfWord(WcdmaRxAlignRequest.ConfigPattern);
            parameters[15] = HelperFunctions.LsOfWord(WcdmaRxAlignRequest.ConfigPattern);

            return parameters;
        }

        #endregion
    }
}
