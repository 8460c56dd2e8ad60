/*
 * Parses a raw WCDMA RX wait response subblock into a WcdmaRXWaitResponse with status, info, band,
 * channel and RSSI value. The subblock id in the first two bytes is checked first. A mismatch is
 * traced and rejected with InvalidDataException. Unlike the other response parsers here, there is
 * no counted data; every field sits at a fixed offset.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class WcdmaRxWaitResponseConversion : INta2ResponseSubblockConverter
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
      if (HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]) != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_RESP)
      {
        trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", new object[2]
        {
          MethodBase.GetCurrentMethod().DeclaringType.Name,
          HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1])
        });
        throw new InvalidDataException("Wrong subblock id reseived");
      }
      int lengthOffset = index + 2;
      int length = HelperFunctions.UMsLsToWord(bytes[lengthOffset], bytes[lengthOffset + 1]);
      // Fields are read at fixed positions: status at 4, info at 6, band at 8, channel at 10 and
      // RSSI at 12. The buffer must therefore hold at least 14 bytes, or IndexOutOfRangeException
      // is thrown.
      int offset = lengthOffset + 2;
      return new WcdmaRXWaitResponse()
      {
        Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]),
        Info = HelperFunctions.MsLsToWord(bytes[(offset + 2)], bytes[(offset + 2) + 1]),
        RFBand = (WcdmaBand) (ushort) HelperFunctions.MsLsToWord(bytes[(offset + 4)], bytes[(offset + 4) + 1]),
        Channel = HelperFunctions.UMsLsToWord(bytes[(offset + 6)], bytes[(offset + 6) + 1]),
        RSSIValue = HelperFunctions.MsLsToWord(bytes[(offset + 8)], bytes[(offset + 8) + 1])
      };
    }
  }
}
