/*
 * Serialises a WcdmaTXAlignRequest into a fixed 12-byte sub block of six 16-bit words: id, length
 * 12, band, channel, duration and configuration pattern. Every byte is set by plain assignment, in
 * the same MsOfWord-then-LsOfWord order the other converters use.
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
    public class WcdmaTxAlignRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);

            // With a direct cast, a sub block of another type throws InvalidCastException. A null
            // one passes the cast and then fails with NullReferenceException at the first member
            // read.
            WcdmaTXAlignRequest wcdmaTXAlignRequest = (WcdmaTXAlignRequest)subblock;


            UInt16 length = 12;


            byte[] bytes = new byte[length];


            bytes[0] = HelperFunctions.MsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_TX_ALIGN_REQ);
            bytes[1] = HelperFunctions.LsOfWord((UInt16)WcdmaPdsSubblockId.WCDMA_TX_ALIGN_REQ);

            // The length word counts the whole sub block, including these four header bytes.
            bytes[2] = HelperFunctions.MsOfWord(length);
            bytes[3] = HelperFunctions.LsOfWord(length);

            // The band's numeric enum value is written, narrowed through int to 16 bits.
            bytes[4] = HelperFunctions.MsOfWord((UInt16)(int)wcdmaTXAlignRequest.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((UInt16)(int)wcdmaTXAlignRequest.RFBand);

            // A channel outside 0..65535 makes Convert.ToUInt16 throw OverflowException.
            UInt16 channel = Convert.ToUInt16(wcdmaTXAlignRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);

            bytes[8] = HelperFunctions.MsOfWord(wcdmaTXAlignRequest.Duration);
            bytes[9] = HelperFunctions.LsOfWord(wcdmaTXAlignRequest.Duration);

            bytes[10] = HelperFunctions.MsOfWord(wcdmaTXAlignRequest.ConfigPattern);
            bytes[11] = HelperFunctions.LsOfWord(wcdmaTXAlignRequest.ConfigPattern);

            return bytes;
        }
    }
}
