/*
 * Parses a raw LTE RX gain calibration response subblock into an LteRXGainCalibResponse holding
 * status, info and a list of 16-bit data words. The first two bytes must hold the expected
 * subblock id. Otherwise the mismatch is traced and InvalidDataException is thrown before any
 * other field is read. After that, fields are read in order with a running offset that advances
 * two bytes at a time.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class LteRxGainCalibResponseConversion : INta2ResponseSubblockConverter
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
      if (HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]) != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_GAIN_CALIB_RESP)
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
      // Status and info are read with MsLsToWord, which is signed, rather than the UMsLsToWord
      // used for the id and data words, and are stored as int.
      int status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      int info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      // The count controls the loop. With count 3, the data words come from offsets 10, 12 and 14.
      // A count that reads as negative gives an empty list, and a count larger than the buffer can
      // hold ends in IndexOutOfRangeException.
      int count = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      var data = new System.Collections.Generic.List<ushort>();
      for (int i = 0; i < count; ++i)
      {
        data.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
        offset += 2;
      }
      return new LteRXGainCalibResponse()
      {
        Status = status,
        Info = info,
        Data = data
      };
    }
  }
}
