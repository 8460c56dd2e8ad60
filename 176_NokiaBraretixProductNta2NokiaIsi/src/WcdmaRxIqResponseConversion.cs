using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class WcdmaRxIqResponseConversion : INta2ResponseSubblockConverter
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
      if (HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]) != (ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_IQ_RESP)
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
      // Band and IQ select are read as signed words, reinterpreted as ushort (so -1 becomes
      // 65535), and cast to their enums without any range check.
      var rfBand = (WcdmaBand) (ushort) HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      ushort channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      var iqSelect = (IQSelect) (ushort) HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      // The sample size is the count per channel, not the total. With IQ selected, the buffer
      // holds twice this many words.
      short sampleSize = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
      offset += 2;
      var iSamples = new List<short>();
      var qSamples = new List<short>();
      if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
      {
        for (int i = 0; i < sampleSize; ++i)
        {
          iSamples.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
          offset += 2;
        }
      }
      if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
      {
        for (int i = 0; i < sampleSize; ++i)
        {
          qSamples.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
          offset += 2;
        }
      }
      // Status and info are set after construction because the constructor takes only band,
      // channel, selection and samples.
      var wcdmaRxIqResponse = new WcdmaRXIqResponse(rfBand, channel, iqSelect, iSamples, qSamples);
      wcdmaRxIqResponse.Status = status;
      wcdmaRxIqResponse.Info = info;
      return wcdmaRxIqResponse;
    }
  }
}
