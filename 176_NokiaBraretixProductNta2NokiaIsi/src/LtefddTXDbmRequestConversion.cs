/*
 * Builds a variable-length LTE FDD transmit Dbm request subblock from an LtefddTXDbmRequest. Bytes
 * go into a list while subblockLength keeps count: the id, a zero length placeholder, ten fixed
 * 16-bit parameters ending with the step count, then one Power word per step. Zero bytes pad the
 * total up to a multiple of four, and the final length is written into bytes 2 and 3. The list is
 * then copied into an array of that exact size.
 */
using System;
using System.Collections.Generic;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddTXDbmRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            List<byte> byteData = new List<byte>();
            ushort subblockLength = 0;

            byteData.Add(HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_DBM_REQ)); byteData.Add(HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_DBM_REQ)); subblockLength += 2;
            // Length placeholder, patched at the end once the Power words and padding have been
            // counted.
            byteData.Add(0); byteData.Add(0); subblockLength += 2;

            // A null subblock casts to null and is rejected below, after the header bytes have
            // already been added. A different SubBlock type throws InvalidCastException here
            // instead.
            LtefddTXDbmRequest request = (LtefddTXDbmRequest)subblock;
            if (request == null)
            {
                throw new ArgumentNullException("LtefddTxDbmRequest");
            }
            byteData.Add(HelperFunctions.MsOfWord((ushort)request.RFBand));
            byteData.Add(HelperFunctions.LsOfWord((ushort)request.RFBand));
            subblockLength += 2;
            ushort channel = Convert.ToUInt16(request.Channel);
            byteData.Add(HelperFunctions.MsOfWord(channel));
            byteData.Add(HelperFunctions.LsOfWord(channel));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord((ushort)request.RFSignalPath));
            byteData.Add(HelperFunctions.LsOfWord((ushort)request.RFSignalPath));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.Bandwidth));
            byteData.Add(HelperFunctions.LsOfWord(request.Bandwidth));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.ResourceBlocks));
            byteData.Add(HelperFunctions.LsOfWord(request.ResourceBlocks));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.ResourceBlockStartIndex));
            byteData.Add(HelperFunctions.LsOfWord(request.ResourceBlockStartIndex));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.CyclicPrefix));
            byteData.Add(HelperFunctions.LsOfWord(request.CyclicPrefix));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord((ushort)request.Modulation));
            byteData.Add(HelperFunctions.LsOfWord((ushort)request.Modulation));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.StepDuration));
            byteData.Add(HelperFunctions.LsOfWord(request.StepDuration));
            subblockLength += 2;
            // The step count is both written into the subblock and used as the loop bound below.
            // Power must therefore hold at least NumberOfSteps entries, or indexing past its end
            // throws.
            ushort steps = request.NumberOfSteps;
            byteData.Add(HelperFunctions.MsOfWord(steps));
            byteData.Add(HelperFunctions.LsOfWord(steps));
            subblockLength += 2;

            for (int i = 0; i < steps; i++)
            {
                byteData.Add(HelperFunctions.MsOfWord(request.Power[i]));
                byteData.Add(HelperFunctions.LsOfWord(request.Power[i]));
                subblockLength += 2;
            }

            // The length is always even, so this gives 2 or 4, and 4 (no remainder) is skipped by
            // the check below. For example, one step gives 24 + 2 = 26, remainder 2, two zero
            // bytes, length 28; two steps give exactly 28 and no padding.
            int paddingBytes = 4 - (subblockLength % 4);
            if (paddingBytes < 4)
            {
                for (int i = 0; i < paddingBytes; i++)
                {
                    byteData.Add(0);
                    subblockLength++;
                }
            }
            //// Subblock data length.
            byteData[2] = HelperFunctions.MsOfWord(subblockLength);
            byteData[3] = HelperFunctions.LsOfWord(subblockLength);

            //---------Creation of the byte array ------------
            byte[] bytes = new byte[subblockLength];
            // byteData.Count equals subblockLength, because every byte added, padding included,
            // was also counted. The copy therefore fills the array exactly.
            int byte_index = 0;
            foreach (byte b in byteData)
            {
                bytes[byte_index] = b;
                byte_index++;
            }
            return bytes;
        }
    }
}
