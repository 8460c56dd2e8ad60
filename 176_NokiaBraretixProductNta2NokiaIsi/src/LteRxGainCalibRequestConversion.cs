/*
 * Serializes an LTE RX gain calibration request subblock into a byte array made of an 8-byte
 * header and one 12-byte record per point. ToIsiMessage is the only entry point. The trace field
 * is replaced on every call and is used only for the entry log line. The record count comes from
 * NumberOfPoints, not from the Points collection, so the two can disagree, and the loop fills any
 * missing records with zeros so the array matches the declared length.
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
  public class LteRxGainCalibRequestConversion : INta2SubblockConverter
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
      var lteRxGainCalibRequest = (LteRXGainCalibRequest) subblock;
      // The size covers the header plus the records. With NumberOfPoints 3 it is 8 + 12*3 = 44,
      // and that same value is written into bytes 2-3. A null subblock fails here with
      // NullReferenceException, and a subblock of another type fails at the cast above.
      ushort length = (ushort) (8 + 12 * lteRxGainCalibRequest.NumberOfPoints);
      var data = new byte[length];
      data[0] = HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_GAIN_CALIB_REQ);
      data[1] = HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_GAIN_CALIB_REQ);
      data[2] = HelperFunctions.MsOfWord(length);
      data[3] = HelperFunctions.LsOfWord(length);
      // Bytes 4-5 are always zero, and the point count goes into bytes 6-7.
      data[4] = 0;
      data[5] = 0;
      data[6] = HelperFunctions.MsOfWord(lteRxGainCalibRequest.NumberOfPoints);
      data[7] = HelperFunctions.LsOfWord(lteRxGainCalibRequest.NumberOfPoints);
      int offset = 8;
      for (int index = 0; index < lteRxGainCalibRequest.NumberOfPoints; ++index)
      {
        // Points past NumberOfPoints are never written. Slots below NumberOfPoints that have no
        // matching point become all-zero 12-byte records, so every byte up to length is set.
        if (index < lteRxGainCalibRequest.Points.Count<LteRXPoint>())
        {
          // Each record holds the 4-byte Time, written from its highest to its lowest byte, then
          // band, channel, signal path and level as two-byte pairs, for 12 bytes in all.
          data[offset++] = HelperFunctions.HiByteOfDWord(lteRxGainCalibRequest.Points[index].Time);
          data[offset++] = HelperFunctions.HMidByteOfDWord(lteRxGainCalibRequest.Points[index].Time);
          data[offset++] = HelperFunctions.LMidByteOfDWord(lteRxGainCalibRequest.Points[index].Time);
          data[offset++] = HelperFunctions.LoByteOfDWord(lteRxGainCalibRequest.Points[index].Time);
          data[offset++] = HelperFunctions.MsOfWord((ushort) lteRxGainCalibRequest.Points[index].RFBand);
          data[offset++] = HelperFunctions.LsOfWord((ushort) lteRxGainCalibRequest.Points[index].RFBand);
          // Channel goes through Convert.ToUInt16, which throws OverflowException for a value that
          // does not fit a ushort. Band and signal path use plain casts instead.
          ushort channel = Convert.ToUInt16(lteRxGainCalibRequest.Points[index].Channel);
          data[offset++] = HelperFunctions.MsOfWord(channel);
          data[offset++] = HelperFunctions.LsOfWord(channel);
          data[offset++] = HelperFunctions.MsOfWord((ushort) lteRxGainCalibRequest.Points[index].RFSignalPath);
          data[offset++] = HelperFunctions.LsOfWord((ushort) lteRxGainCalibRequest.Points[index].RFSignalPath);
          data[offset++] = HelperFunctions.MsOfWord(lteRxGainCalibRequest.Points[index].Level);
          data[offset++] = HelperFunctions.LsOfWord(lteRxGainCalibRequest.Points[index].Level);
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
