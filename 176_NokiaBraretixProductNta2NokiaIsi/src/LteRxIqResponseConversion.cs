namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using global::Nokia.Connectivity.MessagingU;
    using global::Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
    using global::Nokia.Marvin.Utilities;
    using global::Nokia.NtaBlockLibrary;
    using global::Nokia.RD.MessageAPI.NtaRfTest;

    /// <summary>
    /// Conversion class to convert bytes into ResponseSubBlock
    /// </summary>
    public class LteRxIqResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary> Proper trace source name for tracing (MarvinTraceSource trace) </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Converts messageBytes into ResponseSubBlock if it was valid
        /// </summary>
        /// <param name="bytes">byte array info.</param>
        /// <returns>ResponseSubBlock SubBlock</returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            // The trace source is rebuilt from the namespace on every call and stored in the
            // field.
            MethodBase callingMethod = MethodBase.GetCurrentMethod(); // get the current object type
            this.trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace); // get proper trace from the namespace

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int byteCounter = 0;

            // check the id
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            // lte rx iq response should only be received
            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_IQ_RESP)
            {
                // The mismatching id is traced in hex, and InvalidDataException stops parsing
                // before any other field is read.
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort lenght = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            var status = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            var info = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            // The signed word is cast through ushort before the enum, so a word with its top bit
            // set maps to a value above 32767 rather than a negative one.
            var band = (LteBand)(ushort)HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            var channel = HelperFunctions.UMsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            LteSubFrames subframes = (LteSubFrames)(ushort)HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            // Counts the set bits in the subframe mask by testing bit 0 and shifting right until
            // no bits remain. Mask 0x0005 gives 2. Mask 0 still runs the body once and gives 0.
            short nrSubframes = 0;
            short subframesBits = (short)subframes;
            do
            {
                if ((subframesBits & 0x1) != 0)
                {
                    nrSubframes++;
                }
                subframesBits = (short)(subframesBits >> 1);
            }
            while (subframesBits != 0);
            IQSelect selectIQ = (IQSelect)(ushort)HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;
            var numberOfExistingValues = HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]);
            byteCounter += 2;

            var existiqItemsI = new List<List<short>>();
            var existiqItemsQ = new List<List<short>>();

            // Read the data from the I file, but only as many items as exist in the subframes
            for (int k = 0; k < nrSubframes; ++k)
            {
                if (selectIQ == IQSelect.I || selectIQ == IQSelect.IQ)
                {
                    List<short> item = new List<short>();
                    for (int i = 0; i < numberOfExistingValues; ++i)
                    {
                        item.Add(HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]));
                        byteCounter += 2;
                    }

                    existiqItemsI.Add(item);
                }

                // Read the data from the Q file, but only as many items as exist in the subframes
                if (selectIQ == IQSelect.Q || selectIQ == IQSelect.IQ)
                {
                    List<short> item = new List<short>();
                    for (int i = 0; i < numberOfExistingValues; ++i)
                    {
                        item.Add(HelperFunctions.MsLsToWord(bytes[byteCounter], bytes[byteCounter + 1]));
                        byteCounter += 2;
                    }

                    existiqItemsQ.Add(item);
                }
            }

            // Now fill the I and Q items up to 10
            int desiredListSize = 10;
            if (selectIQ == IQSelect.I || selectIQ == IQSelect.IQ)
            {
                desiredListSize -= nrSubframes;
            }

            // When nrSubframes exceeds 10 this count is negative and nothing is added. Blocks past
            // index 9 are then not passed to the response.
            for (int i = 0; i < desiredListSize; ++i)
            {
                existiqItemsI.Add(new List<short>());
            }

            desiredListSize = 10;
            if (selectIQ == IQSelect.Q || selectIQ == IQSelect.IQ)
            {
                desiredListSize -= nrSubframes;
            }

            for (int i = 0; i < desiredListSize; ++i)
            {
                existiqItemsQ.Add(new List<short>());
            }

            // Indexes 0 through 9 are read from both lists, and the padding above ensures each
            // list has at least ten entries.
            var response = new LteRXIqResponse(
                band, channel, subframes,
                existiqItemsI[0], existiqItemsQ[0],
                existiqItemsI[1], existiqItemsQ[1],
                existiqItemsI[2], existiqItemsQ[2],
                existiqItemsI[3], existiqItemsQ[3],
                existiqItemsI[4], existiqItemsQ[4],
                existiqItemsI[5], existiqItemsQ[5],
                existiqItemsI[6], existiqItemsQ[6],
                existiqItemsI[7], existiqItemsQ[7],
                existiqItemsI[8], existiqItemsQ[8],
                existiqItemsI[9], existiqItemsQ[9]);

            // Status and Info are assigned after construction because they are not among the
            // constructor arguments.
            response.Status = status;
            response.Info = info;
            return response;
        }
    }
}
