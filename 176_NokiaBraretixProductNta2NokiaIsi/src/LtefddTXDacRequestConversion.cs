/*
 * Builds a variable-length LTE FDD transmit DAC request subblock from an LtefddTXDacRequest. Bytes
 * accumulate in a list while subblockLength counts them: the id, a two-byte length placeholder,
 * eleven fixed 16-bit parameter words, two zero bytes, then one word per TxControlData entry. The
 * total is padded to a multiple of four and written back into bytes 2 and 3. Finally the list is
 * copied into an array of exactly that size.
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
    public class LtefddTXDacRequestConversion : INta2SubblockConverter
    {
        private MarvinTraceSource trace;
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);


            // A SubBlock of another type throws InvalidCastException here. A null subblock casts
            // to null and is caught by the check below.
            LtefddTXDacRequest request = (LtefddTXDacRequest)subblock;

            List<byte> byteData = new List<byte>();
            ushort subblockLength = 0;

            byteData.Add(HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_DAC_REQ)); byteData.Add(HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTEFDD_TX_DAC_REQ)); subblockLength += 2;
            // Reserves the length word, which is known only after the control data and padding are
            // in; bytes 2 and 3 are overwritten at the end.
            byteData.Add(0); byteData.Add(0); subblockLength += 2;

            // The id and the placeholder are already in the list when this throws, but the list is
            // discarded along with the exception.
            if (request == null)
            {
                throw new ArgumentNullException("LtefddTXDacRequest");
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
            byteData.Add(HelperFunctions.MsOfWord(request.ResourceStartBlockIndex));
            byteData.Add(HelperFunctions.LsOfWord(request.ResourceStartBlockIndex));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.CyclicPrefix));
            byteData.Add(HelperFunctions.LsOfWord(request.CyclicPrefix));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.Modulation));
            byteData.Add(HelperFunctions.LsOfWord(request.Modulation));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.StepDuration));
            byteData.Add(HelperFunctions.LsOfWord(request.StepDuration));
            subblockLength += 2;
            byteData.Add(HelperFunctions.MsOfWord(request.DataSize));
            byteData.Add(HelperFunctions.LsOfWord(request.DataSize));
            subblockLength += 2;

            byteData.Add(HelperFunctions.MsOfWord(request.NumberOfSteps));
            byteData.Add(HelperFunctions.LsOfWord(request.NumberOfSteps));
            subblockLength += 2;
            // These two zero bytes sit between the step count and the control data and are counted
            // in the length.
            byteData.Add(0); byteData.Add(0);
            subblockLength += 2;

            // The number of control words written comes from the TxControlData collection itself;
            // the NumberOfSteps value written above does not limit it.
            foreach (UInt16 value in request.TxControlData)
            {
                byteData.Add(HelperFunctions.MsOfWord(value));
                byteData.Add(HelperFunctions.LsOfWord(value));
                subblockLength += 2;
            }

            // Every step adds 2 bytes, so the length is always even and at most two bytes short of
            // a multiple of four. For example, 3 control words give 28 + 6 = 34, which is padded
            // to 36; 2 words give exactly 32, which needs no padding.
            bool odd = (subblockLength % 4 == 0) ? false : true;

            if (odd == true)
            {
                byteData.Add(0); byteData.Add(0);
                subblockLength += 2;
            }

            //// Subblock data length.
            byteData[2] = HelperFunctions.MsOfWord(subblockLength);
            byteData[3] = HelperFunctions.LsOfWord(subblockLength);

            //---------Creation of the byte array ------------
            byte[] bytes = new byte[subblockLength];
            // byteData holds exactly subblockLength bytes, because each Add was matched by a
            // length increment. The copy therefore fills the array completely without running past
            // its end.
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
