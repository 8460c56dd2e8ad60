/*
 * Parses a raw LTE RX SNR measurement response subblock into an LteRXSnrResponse carrying status,
 * info, SNR, IQ difference and a list of 16-bit data words. The subblock id in the first two bytes
 * is checked first. A mismatch is traced and rejected with InvalidDataException. The remaining
 * fields are then read in sequence with a running offset, two bytes per field, ending with a
 * counted run of data words.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class LteRxSnrMeasCalibResponseConversion : INta2ResponseSubblockConverter
  {
    private MarvinTraceSource trace;

    public ResponseSubBlock ToResponseSublock(byte[] bytes)
    {
      MethodBase currentMethod = MethodBase.GetCurrentMethod();
      trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
      trace.TraceVerbose("{0} called.", new object[1]
      {
        MethodBase.GetCurrentMethod().DeclaringType.Name
      });
      int index = 0;
      if (HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]) != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_SNR_MEAS_RESP)
      {
        trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", new object[2]
        {
          MethodBase.GetCurrentMethod().DeclaringType.Name,
          HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1])
        });
        throw new InvalidDataException("Wrong subblock id reseived");
      }
      int offset = index + 2;
      int length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      // SNR and IQ difference are signed words kept as short. They sit at offsets 8 and 10, ahead
      // of the count at offset 12, so their order here fixes where the data words start.
      short snr = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      short iqDifference = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int count = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      var data = new System.Collections.Generic.List<ushort>();
      // Data words begin at offset 14, so count 2 reads bytes 14-17. A negative count gives an
      // empty list, and a buffer shorter than the count requires throws IndexOutOfRangeException.
      for (int i = 0; i < count; ++i)
      {
        data.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
        offset += 2;
      }
      return new LteRXSnrResponse()
      {
        Status = status,
        Info = info,
        SNR = snr,
        IQDifference = iqDifference,
        Data = data
      };
    }
  }
}
