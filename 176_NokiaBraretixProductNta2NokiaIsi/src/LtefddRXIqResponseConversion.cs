using System.IO;
using System.Collections.Generic;

using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.NtaBlockLibrary;
using Nokia.Marvin.Utilities;
using System.Reflection;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LtefddRXIqResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int cursor = 0;
            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            if (subblockId != (ushort)SubblockIdsShared.TS_SB_NTA_LTEFDD_RX_IQ_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }
            ushort subblockSize = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;

            LtefddRXIqResponse response = new LtefddRXIqResponse();
            response.Status = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            response.Info = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // The enum cast does no range check, so a band number the enum does not define is
            // stored as it is.
            response.RFBand = (LteBand)HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            response.LteChannel = HelperFunctions.UMsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            response.IQSelect = (IQSelect)HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;

            int samples = HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]);
            cursor += 2;
            // Both capacities are clamped at zero because a negative count would make the List
            // constructor throw; the loop then adds nothing.
            response.I_samples = new List<short>(samples > 0 ? samples : 0);
            response.Q_samples = new List<short>(samples > 0 ? samples : 0);
            for (int i = 0; i < samples; i++)
            {
                response.I_samples.Add(HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]));
                cursor += 2;
                response.Q_samples.Add(HelperFunctions.MsLsToWord(bytes[cursor], bytes[cursor + 1]));
                cursor += 2;
            }
            return response;
        }
    }
}
