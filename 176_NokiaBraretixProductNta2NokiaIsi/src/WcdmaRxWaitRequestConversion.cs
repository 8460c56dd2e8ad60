/*
 * Serializes a WCDMA RX wait request subblock into a fixed 16-byte array. The array holds the
 * subblock id, a length of 16, band, channel, signal path, trigger level and timeout as two-byte
 * fields, then two zero bytes. ToIsiMessage is the only entry point, and the trace field is
 * recreated on each call to log the entry.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
  public class WcdmaRxWaitRequestConversion : INta2SubblockConverter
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
      // The array is freshly zeroed, so += here behaves like assignment.
      data[0] += HelperFunctions.MsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_REQ);
      data[1] += HelperFunctions.LsOfWord((ushort)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_WAIT_REQ);
      data[2] += HelperFunctions.MsOfWord(length);
      data[3] += HelperFunctions.LsOfWord(length);
      // A wrong subblock type throws InvalidCastException at this cast. The null check only
      // catches a null subblock, after the header has been written.
      WcdmaRXWaitRequest subBlock = (WcdmaRXWaitRequest) subblock;
      if (subBlock == null)
        throw new ArgumentNullException("wcdmaRxWaitRequest");
      data[4] = HelperFunctions.MsOfWord((ushort) subBlock.RFBand);
      data[5] = HelperFunctions.LsOfWord((ushort) subBlock.RFBand);
      // Convert.ToUInt16 rejects a channel outside the ushort range with an exception, unlike the
      // plain casts for band and signal path.
      ushort channel = Convert.ToUInt16(subBlock.Channel);
      data[6] = HelperFunctions.MsOfWord(channel);
      data[7] = HelperFunctions.LsOfWord(channel);
      data[8] = HelperFunctions.MsOfWord((ushort) subBlock.RFSignalPath);
      data[9] = HelperFunctions.LsOfWord((ushort) subBlock.RFSignalPath);
      data[10] = HelperFunctions.MsOfWord(subBlock.TriggerLevel);
      data[11] = HelperFunctions.LsOfWord(subBlock.TriggerLevel);
      data[12] = HelperFunctions.MsOfWord(subBlock.Timeout);
      data[13] = HelperFunctions.LsOfWord(subBlock.Timeout);
      // Bytes 14-15 are always zero, which fills the array out to the declared 16-byte length.
      data[14] = 0;
      data[15] = 0;
      return data;
    }
  }
}
