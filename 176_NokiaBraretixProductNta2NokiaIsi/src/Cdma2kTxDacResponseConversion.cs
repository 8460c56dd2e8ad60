/*
 * Parses a TX DAC response into a Cdma2kTXDacResponse. It checks the identifier and throws
 * InvalidDataException on any other value, then steps over the length word. It reads signed status
 * and info, the band as an unsigned word cast to Cdma2kBand, and the channel as an unsigned word
 * stored as text. Only the first 12 bytes are read, and a shorter buffer raises
 * IndexOutOfRangeException.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxDacResponseConversion : INta2ResponseSubblockConverter
    {
        /// <summary>
        /// Trace source replaced on every ToResponseSublock call and named after the declaring
        /// type's namespace.
        /// </summary>
        private MarvinTraceSource trace;
        /// <summary>
        /// convert to cdma response subblock class from isi message
        /// </summary>
        /// <param name="bytes">isi message bytes</param>
        /// <returns></returns>
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);

            int index = 0;

            #region check redundants (id and padding)

            ushort subblockId = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//subblock id
            index += 2;
            if (subblockId != (ushort)SubBlockIdentifier.CDMA2K_TX_SET_DATA_RESP_ID)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//subblock length
            index += 2;


            #endregion

            Cdma2kTXDacResponse cdma2kTxDacRespSubblock = new Cdma2kTXDacResponse();

            cdma2kTxDacRespSubblock.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);//status
            index += 2;

            cdma2kTxDacRespSubblock.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);//info
            index += 2;


            // The cast to Cdma2kBand keeps any numeric value, including values with no named enum
            // member.
            cdma2kTxDacRespSubblock.RFBand = (Cdma2kBand)HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//RFBand
            index += 2;

            ushort channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//channel
            // The channel is stored as decimal text; for example, bytes 0x01 0x2C become "300".
            cdma2kTxDacRespSubblock.Channel = channel.ToString();

            return cdma2kTxDacRespSubblock;

        }
    }
}
