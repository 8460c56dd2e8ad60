using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class TdscdmaRxIqResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;

        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(methodBase.DeclaringType.Namespace);

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int offset = 0;
            // Header and fixed fields sit at offsets 0 (id), 2 (length), 4 (status), 6 (info), 8
            // (band), 10 (channel), 12 (slot mask), 14 (I/Q selection) and 16 (samples per slot).
            // Sample data starts at offset 18.
            ushort subBlockId = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            if (subBlockId != (ushort)SubblockIdsShared.TS_SB_NTA_TDSCDMA_RX_IQ_RESP)
            {
                this.trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort subBlockLength = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Read as signed and cast through ushort, so the 16-bit pattern passes to the enum
            // unchanged.
            TdScdmaBand band = (TdScdmaBand)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            ushort channel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            TdScdmaTimeSlots timeSlots = (TdScdmaTimeSlots)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            // Counts the set bits of the mask by testing bit 0 and shifting right. For mask
            // 0x0005, two passes find bit 0 set, so timeSlotsCount is 2. The do-while runs once
            // even for mask 0, which leaves the count at 0.
            short timeSlotsCount = 0;
            short timeSlotsAsInt = (short)timeSlots;
            do
            {
                if ((timeSlotsAsInt & 0x0001) != 0)
                {
                    timeSlotsCount++;
                }
                timeSlotsAsInt >>= 1;
            } while (timeSlotsAsInt != 0);

            IQSelect iqSelect =
                (IQSelect)(ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            short samplesPerTs = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
            offset += 2;

            List<List<short>> tsI_ValueList = new List<List<short>>();
            List<List<short>> tsQ_ValueList = new List<List<short>>();
            for (int tsCounter = 0; tsCounter < timeSlotsCount; tsCounter++)
            {
                if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
                {
                    List<short> tempList = new List<short>();
                    // A samplesPerTs of zero or less still adds an empty list for the slot rather
                    // than skipping it, keeping one entry per counted slot.
                    for (int sampleCounter = 0; sampleCounter < samplesPerTs; sampleCounter++)
                    {
                        tempList.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                        offset += 2;
                    }
                    tsI_ValueList.Add(tempList);
                }

                if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
                {
                    List<short> tempList = new List<short>();
                    for (int sampleCounter = 0; sampleCounter < samplesPerTs; sampleCounter++)
                    {
                        tempList.Add(HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]));
                        offset += 2;
                    }
                    tsQ_ValueList.Add(tempList);
                }
            }

            int tsCount = 10;
            if (iqSelect == IQSelect.I || iqSelect == IQSelect.IQ)
            {
                // reduce the number of time slots as data is available only for timeSlotsCount number of time slots
                tsCount -= timeSlotsCount;
            }

            for (int counter = 0; counter < tsCount; counter++)
            {
                // Fill the list with empty data list for other unrequested time slots
                tsI_ValueList.Add(new List<short>());
            }


            tsCount = 10;
            if (iqSelect == IQSelect.Q || iqSelect == IQSelect.IQ)
            {
                // reduce the number of time slots as data is available only for timeSlotsCount number of time slots
                tsCount -= timeSlotsCount;
            }

            for (int counter = 0; counter < tsCount; counter++)
            {
                // Fill the list with empty data list for other unrequested time slots
                tsQ_ValueList.Add(new List<short>());
            }

            // Data lists fill the front of each list in order of the set slots in the mask; place
            // each one at the index of its time slot so that index n is time slot n.
            List<List<short>> slotI_ValueList = new List<List<short>>();
            List<List<short>> slotQ_ValueList = new List<List<short>>();
            int dataIndex = 0;
            // Walks slots 0 to 9, and dataIndex advances only on set bits, so the k-th block read
            // lands at the slot of the k-th set bit. For mask 0x0005, block 0 goes to slot 0 and
            // block 1 to slot 2, with empty lists at slots 1 and 3 to 9.
            for (int slot = 0; slot < 10; slot++)
            {
                if (((ushort)timeSlots & (1 << slot)) != 0)
                {
                    slotI_ValueList.Add(tsI_ValueList[dataIndex]);
                    slotQ_ValueList.Add(tsQ_ValueList[dataIndex]);
                    dataIndex++;
                }
                else
                {
                    slotI_ValueList.Add(new List<short>());
                    slotQ_ValueList.Add(new List<short>());
                }
            }
            tsI_ValueList = slotI_ValueList;
            tsQ_ValueList = slotQ_ValueList;

            TdScdmaRXIqResponse tdScdmaRXIqResponse = new TdScdmaRXIqResponse
                (
                    band, channel, iqSelect, timeSlots,

                    tsI_ValueList[0],      // Time slot 0
                    tsQ_ValueList[0],      // Time slot 0
                    tsI_ValueList[1],      // Time slot 1
                    tsQ_ValueList[1],      // Time slot 1
                    tsI_ValueList[2],      // Time slot 2
                    tsQ_ValueList[2],      // Time slot 2
                    tsI_ValueList[3],      // Time slot 3
                    tsQ_ValueList[3],      // Time slot 3
                    tsI_ValueList[4],      // Time slot 4
                    tsQ_ValueList[4],      // Time slot 4
                    tsI_ValueList[5],      // Time slot 5
                    tsQ_ValueList[5],      // Time slot 5
                    tsI_ValueList[6],      // Time slot 6
                    tsQ_ValueList[6]       // Time slot 6
                );

            tdScdmaRXIqResponse.Status = status;
            tdScdmaRXIqResponse.Info = info;

            return tdScdmaRXIqResponse;
        }


    }
}
