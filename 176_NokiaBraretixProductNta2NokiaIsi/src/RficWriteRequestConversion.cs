/*
 * Encodes an RfIcWriteRequest as a variable-length subblock. It writes the RFIC write id word and
 * a length word. Identifier, Offset and DataLength follow, then one 16-bit word per entry in
 * request.Data. The length is 10 header-and-field bytes plus two per data word, rounded up to a
 * multiple of four. The value written at offsets 2 and 3 equals the allocated array size.
 */
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RficWriteRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Any other SubBlock type throws InvalidCastException.
            RfIcWriteRequest request = (RfIcWriteRequest)subblock;
            ushort messages_length = 10;
            // DataLength sets the size: each word takes two bytes after the first 10. The ushort
            // cast wraps if the sum passes 65535.
            messages_length = (ushort)(messages_length +(2 * request.DataLength));
            // 10 + 2n is always even, so the remainder is 0 or 2. Adding 2 for a remainder of 2
            // reaches the next multiple of four: n = 2 gives 14 and then 16, while n = 3 gives 16
            // unchanged.
            int alignment = (messages_length % 4);
            if (alignment != 0)
            {
                messages_length = (ushort)(messages_length + 2);
            }
            
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_RFIC_WRITE_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_RFIC_WRITE_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            isi_message[4] = HelperFunctions.MsOfWord(request.Identifier);
            isi_message[5] = HelperFunctions.LsOfWord(request.Identifier);
            isi_message[6] = HelperFunctions.MsOfWord(request.Offset);
            isi_message[7] = HelperFunctions.LsOfWord(request.Offset);
            isi_message[8] = HelperFunctions.MsOfWord(request.DataLength);
            isi_message[9] = HelperFunctions.LsOfWord(request.DataLength);
            // Data words start at offset 10, right after DataLength. There is room only for
            // DataLength words plus any padding, so a longer Data list throws
            // IndexOutOfRangeException.
            int pointer = 10;
            foreach (ushort datum in request.Data)
            {
                isi_message[pointer] = HelperFunctions.MsOfWord(datum);
                isi_message[pointer + 1] = HelperFunctions.LsOfWord(datum);
                pointer = pointer + 2;
            }
            // The array is zero-filled on creation, so the trailing padding bytes are 0x00.
            if (alignment != 0)
            {
                isi_message[pointer] = 0x00;  //alignment;
                isi_message[pointer] = 0x00;
            }
            return isi_message;
        }
    }
}
