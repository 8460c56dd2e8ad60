/*
 * Encodes a WcdmaRXBerRequest into a fixed 20-byte subblock. The subblock holds the shared WCDMA
 * RX BER request id and the total length, then eight two-byte fields in order: band, channel,
 * signal path, expected level, amount of bits, sequence, duration and config pattern. Each word is
 * written as its MsOfWord byte followed by its LsOfWord byte, so the field order here is the wire
 * order. Passing any other SubBlock type fails at the cast with InvalidCastException.
 */
using System;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxBerRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        public byte[] ToIsiMessage(SubBlock subblock)
        {
            System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(thisMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

            WcdmaRXBerRequest reqBlock = (WcdmaRXBerRequest)subblock;           
            // 2 id bytes + 2 length bytes + 8 fields × 2 = 20. The length field carries the whole
            // subblock size, header included.
            ushort tLen = 20;
            byte[] bytes= new byte[tLen];

            bytes[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_BER_REQ);
            bytes[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_BER_REQ);
            
            // The array is freshly zeroed, so OR-ing the length bytes gives the same result as
            // assigning them.
            bytes[2] |= HelperFunctions.MsOfWord(tLen);
            bytes[3] |= HelperFunctions.LsOfWord(tLen);

            bytes[4] = HelperFunctions.MsOfWord((ushort)reqBlock.RFBand);
            bytes[5] = HelperFunctions.LsOfWord((ushort)reqBlock.RFBand);
            // Convert.ToUInt16 rejects a numeric channel above 65535 or below zero with
            // OverflowException rather than wrapping it.
            ushort channel = System.Convert.ToUInt16(reqBlock.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);
            bytes[8] = HelperFunctions.MsOfWord((ushort)reqBlock.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((ushort)reqBlock.RFSignalPath);
            bytes[10] = HelperFunctions.MsOfWord(reqBlock.ExpectedLevel);
            bytes[11] = HelperFunctions.LsOfWord(reqBlock.ExpectedLevel);
            bytes[12] = HelperFunctions.MsOfWord(reqBlock.AmountOfBits);
            bytes[13] = HelperFunctions.LsOfWord(reqBlock.AmountOfBits);
            bytes[14] = HelperFunctions.MsOfWord(reqBlock.Sequence);
            bytes[15] = HelperFunctions.LsOfWord(reqBlock.Sequence);
            bytes[16] = HelperFunctions.MsOfWord(reqBlock.Duration);
            bytes[17] = HelperFunctions.LsOfWord(reqBlock.Duration);
            bytes[18] = HelperFunctions.MsOfWord(reqBlock.ConfigPattern);
            bytes[19] = HelperFunctions.LsOfWord(reqBlock.ConfigPattern);  

            return bytes;
        }
    }
}
