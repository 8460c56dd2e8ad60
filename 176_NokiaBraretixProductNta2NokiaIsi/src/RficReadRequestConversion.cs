/*
 * Encodes an RfIcReadRequest as a fixed 12-byte subblock. It writes the RFIC read id word and a
 * length word of 12. Three request words follow: Identifier, Offset and DataLength. Two zero bytes
 * close it, and each word is written with its MsOfWord byte first.
 */
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RficReadRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Any other SubBlock type throws InvalidCastException.
            RfIcReadRequest request = (RfIcReadRequest)subblock;
            // 2 id + 2 length + 2 Identifier + 2 Offset + 2 DataLength = 10 bytes, and two padding
            // bytes make 12, a multiple of four.
            ushort messages_length = 12;
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_RFIC_READ_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_RFIC_READ_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            isi_message[4] = HelperFunctions.MsOfWord(request.Identifier);
            isi_message[5] = HelperFunctions.LsOfWord(request.Identifier);
            // Offset sits at bytes 6 and 7, and DataLength, the number of words asked for, at
            // bytes 8 and 9.
            isi_message[6] = HelperFunctions.MsOfWord(request.Offset);
            isi_message[7] = HelperFunctions.LsOfWord(request.Offset);
            isi_message[8] = HelperFunctions.MsOfWord(request.DataLength);
            isi_message[9] = HelperFunctions.LsOfWord(request.DataLength);
            // The array is zero-filled on creation, so these bytes are already 0x00.
            isi_message[10] = 0x00;  //alignment;
            isi_message[11] = 0x00;
            return isi_message;
        }
    }
}
