/*
 * Parses an ISI LTE receive alignment response subblock into an LteRXAlignResponse.
 * ToResponseSublock walks the byte array with a running offset. It first checks the subblock ID
 * against TS_SB_NTA_LTE_RX_ALIGN_RESP and steps over the length word. It then reads status, info
 * and a count, followed by that many 16-bit list entries. The list is passed to the response
 * constructor, and status and info are set afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class LteRxAlingResponseConversion : INta2ResponseSubblockConverter
    {
        private MarvinTraceSource trace;


		/// <summary>
		/// To the response sublock.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <returns></returns>
		/// <exception cref="System.IO.InvalidDataException">Wrong subblock id reseived</exception>
        #region INta2ResponseSubblockConverter Members
        public NtaBlockLibrary.ResponseSubBlock ToResponseSublock(byte[] bytes)
        { 
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().DeclaringType.Name);

            int i = 0;

            ushort subblkId = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;

            // A mismatched ID is logged in hex and rejected before any payload is read, so a block
            // of another type never reaches the field parsing.
            if (subblkId != (ushort)SubblockIdsShared.TS_SB_NTA_LTE_RX_ALIGN_RESP)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodInfo.GetCurrentMethod().DeclaringType.Name, subblkId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort sublblkLen = HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]);
            //skip the length
            i += 2;

            short status = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i+= 2;
            short info = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;
            // The count is read as a signed word; zero or a negative value skips the loop and
            // yields an empty list.
            short listLen = HelperFunctions.MsLsToWord(bytes[i], bytes[i + 1]);
            i += 2;

            List<ushort> list = new List<ushort>();

            // Entries start at offset 10; a count of 3 reads offsets 10 to 15 and leaves i at 16.
            // An array shorter than the count requires throws IndexOutOfRangeException.
            for (int j = 0; j < listLen; j++)
            {
                list.Add(HelperFunctions.UMsLsToWord(bytes[i], bytes[i + 1]));
                i += 2;
            }

            NtaBlockLibrary.LteRXAlignResponse response = new NtaBlockLibrary.LteRXAlignResponse(list);

            response.Status = status;
            response.Info = info;

            return response;
        }
        #endregion
    }
}
