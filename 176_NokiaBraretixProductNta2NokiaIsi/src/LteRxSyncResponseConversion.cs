/*
 * Parses a raw LTE RX sync response subblock into an LteRXSyncResponse with status, info and a
 * list of unsigned 16-bit data words. The subblock id in bytes 0-1 must match, or the error is
 * traced and InvalidDataException is thrown. Fields follow at two-byte steps: length, status,
 * info, count, then count data words.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class LteRxSyncResponseConversion : INta2ResponseSubblockConverter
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
      if (HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]) != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_SYNC_RESP)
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
      // Status and info are read as signed words and stored as int, so a negative value keeps its
      // sign.
      int status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int count = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      var data = new System.Collections.Generic.List<ushort>();
      // Data words start at offset 10. For example, count 4 reads bytes 10-17. A negative count
      // leaves the list empty, and too few bytes for the count throws IndexOutOfRangeException.
      for (int i = 0; i < count; ++i)
      {
        data.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
        offset += 2;
      }
      return new LteRXSyncResponse()
      {
        Status = status,
        Info = info,
        Data = data
      };
    }
  }
}
