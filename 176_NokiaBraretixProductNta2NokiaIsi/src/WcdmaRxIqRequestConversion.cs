/*
 * Serializes a WCDMA RX IQ request subblock into a fixed 16-byte array. The header holds the
 * subblock id and a length of 16, and six two-byte fields follow: band, channel, signal path,
 * duration, IQ select and expected level. ToIsiMessage is the single entry point, and the trace
 * field is recreated on each call for the entry log line.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class WcdmaRxIqRequestConversion : INta2SubblockConverter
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
      ushort length = 16;
      var data = new byte[length];
      // The new array starts zeroed, so += on these header bytes gives the same result as plain
      // assignment.
      data[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_IQ_REQ);
      data[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_IQ_REQ);
      data[2] += HelperFunctions.MsOfWord(length);
      data[3] += HelperFunctions.LsOfWord(length);
      // A subblock of another type fails at the cast with InvalidCastException. Only a null
      // subblock reaches the null check, and the header bytes are already filled by then.
      WcdmaRXIqRequest subBlock = (WcdmaRXIqRequest) subblock;
      if (subBlock == null)
        throw new ArgumentNullException("wcdmaRXIqRequest");
      data[4] = HelperFunctions.MsOfWord((ushort) subBlock.RFBand);
      data[5] = HelperFunctions.LsOfWord((ushort) subBlock.RFBand);
      // Convert.ToUInt16 throws when the channel does not fit a ushort. The other fields use plain
      // casts or direct words.
      ushort channel = Convert.ToUInt16(subBlock.Channel);
      data[6] = HelperFunctions.MsOfWord(channel);
      data[7] = HelperFunctions.LsOfWord(channel);
      data[8] = HelperFunctions.MsOfWord((ushort) subBlock.RFSignalPath);
      data[9] = HelperFunctions.LsOfWord((ushort) subBlock.RFSignalPath);
      data[10] = HelperFunctions.MsOfWord(subBlock.Duration);
      data[11] = HelperFunctions.LsOfWord(subBlock.Duration);
      data[12] = HelperFunctions.MsOfWord((ushort) subBlock.IQSelect);
      data[13] = HelperFunctions.LsOfWord((ushort) subBlock.IQSelect);
      data[14] = HelperFunctions.MsOfWord(subBlock.ExpectedLevel);
      data[15] = HelperFunctions.LsOfWord(subBlock.ExpectedLevel);
      return data;
    }
  }
}
