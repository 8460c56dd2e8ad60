/*
 * Encodes an RfCalibrationValuesStoreRequest as a fixed 8-byte subblock. It writes the
 * store-request id word, a length word of 8 and the Config word. Two zero bytes then bring the
 * content from 6 to 8 bytes. Words are written high-helper byte first, matching the other
 * converters in this namespace.
 */
using System.Reflection;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class RfCalibrationValuesStoreRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // A SubBlock of another type throws InvalidCastException here.
            RfCalibrationValuesStoreRequest request = (RfCalibrationValuesStoreRequest)subblock;
            // The header and Config take 6 bytes, and the two padding bytes at offsets 6 and 7
            // make 8.
            ushort messages_length = 8;
            byte[] isi_message = new byte[messages_length];
            isi_message[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_CAL_STORE_REQ);
            isi_message[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_RF_CAL_STORE_REQ);
            isi_message[2] = HelperFunctions.MsOfWord(messages_length);
            isi_message[3] = HelperFunctions.LsOfWord(messages_length);
            isi_message[4] = HelperFunctions.MsOfWord(request.Config);
            isi_message[5] = HelperFunctions.LsOfWord(request.Config);
            // A new byte array is already zero-filled, so these writes only make the padding
            // explicit.
            isi_message[6] = 0x00; //alignment;
            isi_message[7] = 0x00;
            return isi_message;
        }
    }
}
