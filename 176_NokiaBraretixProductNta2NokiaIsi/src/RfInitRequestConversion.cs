/*
 * Encodes an RfInitRequest as a fixed 8-byte subblock. It writes the init-request id word and a
 * length word of 8. The System and Path values follow, each cast to ushort before being split into
 * two bytes, so the subblock has no padding.
 */
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RfInitRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
			// Passing any other SubBlock type throws InvalidCastException.
			RfInitRequest request = (RfInitRequest)subblock;
            // 2 id + 2 length + 2 System + 2 Path = 8 bytes, which fills the subblock exactly.
            ushort messages_length = 8;
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_INIT_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_INIT_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            // The ushort cast takes the numeric value of System and Path, and only 16 bits of it
            // are sent.
            isi_message[4] = HelperFunctions.MsOfWord((ushort)request.System);
            isi_message[5] = HelperFunctions.LsOfWord((ushort)request.System);
            isi_message[6] = HelperFunctions.MsOfWord((ushort)request.Path);
            isi_message[7] = HelperFunctions.LsOfWord((ushort)request.Path);
            return isi_message;
        }
    }
}
