namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    public class GsmRxIqResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        /// <summary>
        /// The array needs 18 fixed bytes plus 2 × numOfSamples bytes for every block read, or
        /// indexing throws IndexOutOfRangeException partway through.
        /// </summary>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodInfo.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int offset = 0;
            ushort sb_id = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

            offset += sizeof(ushort);

            // A wrong id is logged in hex and thrown as InvalidDataException before any field is
            // read.
            if (sb_id != (ushort)SubblockIdsShared.TS_SB_NTA_GSM_RX_IQ_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, sb_id);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            int length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            short info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(short);

            // Band, timeslot mask and IQ selection are read as signed words and cast through
            // ushort, so the raw 16-bit pattern reaches the enum unchanged.
            GsmBand band = (GsmBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            ushort channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            GsmTimeSlots activeTS = (GsmTimeSlots)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            IQSelect iqSelect = (IQSelect)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            ushort numOfSamples = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += sizeof(ushort);

            // Counts the set bits by testing bit 0 and shifting right. The do-while runs once even
            // for mask 0, which gives a count of 0. For example, mask 0x05 (binary 101) gives 2.
            short numberOfActiveTS = 0;
            short tempts = (short)activeTS;

            do
            {
                if ((tempts & 1) != 0)
                {
                    numberOfActiveTS++;   
                }
                tempts = (short)(tempts >> 1);
            }
            while (tempts != 0);

            List<List<short>> iValues = new List<List<short>>();
            List<List<short>> qValues = new List<List<short>>();

            // Blocks are stored in the order they are read, so list k holds the k-th active slot
            // counted from the lowest set bit. With mask 0x05, the second set bit's data lands at
            // index 1.
            for (var i = 0; i < numberOfActiveTS; i++)
            {
                if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
                {
                    List<short> tempArray = new List<short>();

                    for (var j = 0; j < numOfSamples; j++)
                    {
                        tempArray.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                        offset += sizeof(ushort);
                    }

                    iValues.Add(tempArray);
                }

                if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
                {
                    List<short> tempArray = new List<short>();

                    for (var j = 0; j < numOfSamples; j++)
                    {
                        tempArray.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                        offset += sizeof(ushort);
                    }

                    qValues.Add(tempArray);
                }
            }

            int iteration = 8;

            if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
            {
                iteration -= numberOfActiveTS;
            }

            for (var j = 0; j < iteration; j++)
            {
                iValues.Add(new List<short>());
            }

            int iteration2 = 8;
            if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
            {
                iteration2 -= numberOfActiveTS;
            }

            for (var j = 0; j < iteration2; j++)
            {
                qValues.Add(new List<short>());
            }

            // Indexes 0 to 7 of both collections are always present here, because of the padding
            // above.
            GsmRXIqResponse rsp =
                new GsmRXIqResponse(band, channel, activeTS, iValues[0], qValues[0], iValues[1], qValues[1], iValues[2], qValues[2], iValues[3], qValues[3], iValues[4], qValues[4], iValues[5], qValues[5], iValues[6], qValues[6], iValues[7], qValues[7]);
            rsp.Status = status;
            rsp.Info = info;

            return rsp;
        }       
    }
}
