using System.Collections.Generic;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.IO;
using System.Reflection;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtetddRXIqResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;
        public global::Nokia.NtaBlockLibrary.ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase currentMethodDescr = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethodDescr.DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            int offset = 0;

            #region Check subblock ID
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            if (subblockId != (ushort)IsiProtocolDefinitions.LTETDD_RX_IQ_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            #endregion

            #region Read and ignore dedicated fields
            // Only read to move past it; the sample reads rely on the count word, so a buffer that
            // is too short throws IndexOutOfRangeException.
            ushort subblockLenIgnored = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;
            #endregion

            #region Get RF subblock info
            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            LteBand band = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            ushort Chan = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            LteSubFrames sfn = (LteSubFrames)HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            IQSelect iqsel = (IQSelect)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            ushort ArraySize = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // num0s ends as the number of set bits in sfn, e.g. sfn 0x0005 gives 2; it is the
            // divisor used when splitting samples across subframes.
            short num0s = 0;
            ushort val = (ushort)sfn;
            while (val != 0)
            {
                if ((val & 1) != 0) num0s++;
                val = (ushort)(val >> 1);
            }

            if (iqsel == IQSelect.IQ_INVALID)
            {
                ArraySize = (ushort)(ArraySize / 2);
            }
            #endregion

            #region Create list of response to adapt Nta2 response to Subblock response
            List<List<short>> itemsSf = new List<List<short>>();
            List<List<short>> itemsQf = new List<List<short>>();            
            List<short> itemsI = new List<short>();
            List<short> itemsQ = new List<short>();

            if (iqsel == IQSelect.I || iqsel == IQSelect.IQ_INVALID)
            {
                for (int i = 0; i < ArraySize; i++)
                {
                    itemsI.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                    offset += 2;
                }
            }

            if (iqsel == IQSelect.Q || iqsel == IQSelect.IQ_INVALID)
            {
                for (int i = 0; i < ArraySize; i++)
                {
                    itemsQ.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                    offset += 2;
                }
            }
            #endregion

            #region Generate and fill Subframe IQ values
            // Each list set gets 10 minus num0s empty placeholders, so inserting one filled list
            // per set bit brings the total back to ten. For example, sfn 0x0005 gives 8
            // placeholders, and the filled lists land at indices 0 and 2. A set that is not
            // decoded keeps ten empty lists.
            int sfCount = 10;
            if (iqsel == IQSelect.I || iqsel == IQSelect.IQ_INVALID) sfCount -= num0s;
            for(int i = 0; i < sfCount; i++)
            {
                itemsSf.Add(new List<short>());
            }
            if (iqsel == IQSelect.I || iqsel == IQSelect.IQ_INVALID) InsertSubframeSamples(itemsSf, itemsI, (ushort)sfn, num0s);

            int qfCount = 10;
            if (iqsel == IQSelect.Q || iqsel == IQSelect.IQ_INVALID) qfCount -= num0s;
            for (int i = 0; i < qfCount; i++)
            {
                itemsQf.Add(new List<short>());
            }
            if (iqsel == IQSelect.Q || iqsel == IQSelect.IQ_INVALID) InsertSubframeSamples(itemsQf, itemsQ, (ushort)sfn, num0s);
            #endregion

            // The constructor indexes lists 0 to 9, one I and one Q list for each subframe.
            LtetddRXIqResponse response = new LtetddRXIqResponse(band, Chan, sfn, itemsSf[0], itemsQf[0], itemsSf[1], itemsQf[1], itemsSf[2], itemsQf[2], itemsSf[3], itemsQf[3], itemsSf[4], itemsQf[4], itemsSf[5], itemsQf[5], itemsSf[6], itemsQf[6], itemsSf[7], itemsQf[7], itemsSf[8], itemsQf[8], itemsSf[9], itemsQf[9]);

            #region Set Subblock values
            response.Status = status;
            response.Info = info;
            #endregion            

            return response;
        }

        // Places an equal share of the samples at the index of each set mask bit, in ascending order.
        private static void InsertSubframeSamples(List<List<short>> lists, List<short> samples, ushort mask, int setBits)
        {
            // A mask with no set bits leaves the lists as they are, which also avoids dividing by
            // zero below.
            if (setBits <= 0) return;
            // Integer division drops any remainder, e.g. 101 samples over 2 subframes gives chunks
            // of 50 and the last sample is not placed.
            int chunk = samples.Count / setBits;
            int used = 0;
            for (int k = 0; k < 16; k++)
            {
                if ((mask & (1 << k)) != 0)
                {
                    // Bits are visited from low to high, so every earlier insert sits at a lower
                    // index and index k stays correct as the list grows. The n-th set bit,
                    // counting from 0, gets samples n×chunk to n×chunk+chunk−1.
                    lists.Insert(k, samples.GetRange(used * chunk, chunk));
                    used++;
                }
            }
        }
    }
}
