/*
 * Serializes an LTE RX SNR measurement request subblock into bytes: an 8-byte header followed by
 * NumberOfPoints records of 12 bytes each. ToIsiMessage is the only entry point, and the trace
 * field is rebuilt on every call just to log the entry. Records are built from Points in order.
 * NumberOfPoints alone sets the array size, and it also sets the count written to the header.
 */
using System;
using System.Linq;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class LteRxSnrMeasRequestConversion : INta2SubblockConverter
  {
    private MarvinTraceSource trace;

    public byte[] ToIsiMessage(SubBlock subblock)
    {
      MethodBase currentMethod = MethodBase.GetCurrentMethod();
      trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
      trace.TraceVerbose("{0} called.", new object[1]
      {
        MethodBase.GetCurrentMethod().DeclaringType.Name
      });
      var lteRxSnrRequest = (LteRXSnrRequest) subblock;
      // With NumberOfPoints 2 this gives 8 + 12*2 = 32 bytes, and that value is also stored in
      // bytes 2-3 as the subblock length. A null subblock throws NullReferenceException here.
      ushort length = (ushort) (8 + 12 * lteRxSnrRequest.NumberOfPoints);
      var data = new byte[length];
      data[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_SNR_MEAS_REQ);
      data[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_SNR_MEAS_REQ);
      data[2] = HelperFunctions.MsOfWord(length);
      data[3] = HelperFunctions.LsOfWord(length);
      // Bytes 4-5 are fixed at zero, ahead of the point count in bytes 6-7.
      data[4] = 0;
      data[5] = 0;
      data[6] = HelperFunctions.MsOfWord(lteRxSnrRequest.NumberOfPoints);
      data[7] = HelperFunctions.LsOfWord(lteRxSnrRequest.NumberOfPoints);
      int offset = 8;
      for (int index = 0; index < lteRxSnrRequest.NumberOfPoints; ++index)
      {
        // When Points has fewer entries than NumberOfPoints, each missing slot is written as 12
        // zero bytes so the offset stays aligned. Extra entries in Points are ignored.
        if (index < lteRxSnrRequest.Points.Count<LteRXPoint>())
        {
          data[offset++] = HelperFunctions.HiByteOfDWord(lteRxSnrRequest.Points[index].Time);
          data[offset++] = HelperFunctions.HMidByteOfDWord(lteRxSnrRequest.Points[index].Time);
          data[offset++] = HelperFunctions.LMidByteOfDWord(lteRxSnrRequest.Points[index].Time);
          data[offset++] = HelperFunctions.LoByteOfDWord(lteRxSnrRequest.Points[index].Time);
          data[offset++] = HelperFunctions.MsOfWord((ushort) lteRxSnrRequest.Points[index].RFBand);
          data[offset++] = HelperFunctions.LsOfWord((ushort) lteRxSnrRequest.Points[index].RFBand);
          // Convert.ToUInt16 throws on an out-of-range channel, whereas the band and signal path
          // casts just reinterpret the value.
          ushort channel = Convert.ToUInt16(lteRxSnrRequest.Points[index].Channel);
          data[offset++] = HelperFunctions.MsOfWord(channel);
          data[offset++] = HelperFunctions.LsOfWord(channel);
          data[offset++] = HelperFunctions.MsOfWord((ushort) lteRxSnrRequest.Points[index].RFSignalPath);
          data[offset++] = HelperFunctions.LsOfWord((ushort) lteRxSnrRequest.Points[index].RFSignalPath);
          data[offset++] = HelperFunctions.MsOfWord(lteRxSnrRequest.Points[index].Level);
          data[offset++] = HelperFunctions.LsOfWord(lteRxSnrRequest.Points[index].Level);
        }
        else
        {
          for (int i = 0; i < 12; ++i)
            data[offset++] = 0;
        }
      }
      return data;
    }
  }
}
