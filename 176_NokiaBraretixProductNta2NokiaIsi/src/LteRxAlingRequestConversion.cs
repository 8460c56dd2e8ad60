/*
 * Serializes an LTE receive alignment request into a fixed 16-byte ISI subblock, which
 * ToIsiMessage returns to its caller. The block opens with a 4-byte header holding the subblock ID
 * TS_SB_NTA_LTE_RX_ALIGN_REQ and the total length. Six 16-bit fields taken from the request
 * follow: band, channel, signal path, expected level, duration and configuration pattern. Each
 * word is split into its MsOfWord byte followed by its LsOfWord byte, the same pair order the
 * response converters read back with their word helpers.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteRxAlingRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;

        #region INta2SubblockConverter Members

		/// <summary>
		/// Converts the subblock to ISI message.
		/// </summary>
		/// <param name="subblock">The subblock.</param>
		/// <exception cref="System.ArgumentNullException">lteRxAlignRequest</exception>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            // A new trace source named after the namespace replaces the field on every call, so
            // the field only holds the source of the latest conversion.
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);


            // The length counts the header too: 4 header bytes plus six 2-byte fields gives 16.
            ushort len = 16; /* Length in bytes */

            byte[] bytes = new byte[len];

            // The new array is all zero, so OR-ing the header bytes in stores the same values a
            // plain assignment would.
            bytes[0] |= HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_RX_ALIGN_REQ);
            bytes[1] |= HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTE_RX_ALIGN_REQ);
            bytes[2] |= HelperFunctions.MsOfWord(len);
            bytes[3] |= HelperFunctions.LsOfWord(len);     

            // A null subblock casts to null and is rejected by the check below, while a subblock
            // of another type throws InvalidCastException at the cast itself.
            LteRXAlignRequest rxRequest = ((LteRXAlignRequest)subblock);

            if (rxRequest == null)
            {
                throw new ArgumentNullException("lteRxAlignRequest");
            }

            LteBand band = rxRequest.RFBand;

            bytes[4] = HelperFunctions.MsOfWord((ushort)band);
            bytes[5] = HelperFunctions.LsOfWord((ushort)band);
            // Convert.ToUInt16 throws OverflowException for a channel outside 0 to 65535 rather
            // than wrapping it.
            ushort channel = Convert.ToUInt16(rxRequest.Channel);
            bytes[6] = HelperFunctions.MsOfWord(channel);
            bytes[7] = HelperFunctions.LsOfWord(channel);
            bytes[8] = HelperFunctions.MsOfWord((ushort)rxRequest.RFSignalPath);
            bytes[9] = HelperFunctions.LsOfWord((ushort)rxRequest.RFSignalPath);
            bytes[10] = HelperFunctions.MsOfWord(rxRequest.ExpectedLevel);
            bytes[11] = HelperFunctions.LsOfWord(rxRequest.ExpectedLevel);
            bytes[12] =HelperFunctions.MsOfWord(rxRequest.Duration);
            bytes[13] =HelperFunctions.LsOfWord(rxRequest.Duration);
            bytes[14] =HelperFunctions.MsOfWord(rxRequest.ConfigPattern);
            bytes[15] =HelperFunctions.LsOfWord(rxRequest.ConfigPattern);
            
            return bytes;
        }

        #endregion
    }
}
