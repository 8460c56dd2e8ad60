/*
 * Encodes an RfCalibrationValuesLoadRequest as a fixed 8-byte subblock. The subblock starts with
 * the load-request id word and a length word of 8, followed by the Config and DataSelect words.
 * Each word goes out as its MsOfWord byte followed by its LsOfWord byte, which is the same pairing
 * the response decoders read back.
 */
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RfCalibrationValuesLoadRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
			// Any other SubBlock type makes this cast throw InvalidCastException.
			RfCalibrationValuesLoadRequest request = (RfCalibrationValuesLoadRequest)subblock;
			// The length counts the whole subblock including its header: 2 id + 2 length + 2
			// Config + 2 DataSelect = 8 bytes.
			ushort messages_length = 8;
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_CAL_LOAD_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_CAL_LOAD_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            // Bytes 4 and 5 hold Config, and bytes 6 and 7 hold DataSelect.
            isi_message[4] = HelperFunctions.MsOfWord(request.Config);
            isi_message[5] = HelperFunctions.LsOfWord(request.Config);
            isi_message[6] = HelperFunctions.MsOfWord(request.DataSelect);
            isi_message[7] = HelperFunctions.LsOfWord(request.DataSelect);
            return isi_message;
        }
    }
}
