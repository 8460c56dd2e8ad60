/*
 * Parses a TX dBm response into a Cdma2kTXDbmResponse. It rejects any identifier other than the
 * dBm response id by tracing it and throwing InvalidDataException, then skips the length word. It
 * reads status and info as signed words, the band as an unsigned word cast to Cdma2kBand, and the
 * channel as an unsigned word kept as decimal text. Bytes 0 to 11 are the only ones read, and a
 * shorter buffer raises IndexOutOfRangeException.
 */
using System.IO;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kTxDbmResponseConversion : INta2ResponseSubblockConverter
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
            if (subblockId != (ushort)SubBlockIdentifier.CDMA2K_TX_SET_PUT_DBM_RESP_ID)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, subblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            ushort length = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//subblock length
            index += 2;


            #endregion

            Cdma2kTXDbmResponse cdma2kTxDbmRespSubblock = new Cdma2kTXDbmResponse();

            cdma2kTxDbmRespSubblock.Status = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);//status
            index += 2;

            cdma2kTxDbmRespSubblock.Info = HelperFunctions.MsLsToWord(bytes[index], bytes[index + 1]);//info
            index += 2;


            // Any 16-bit value is accepted by the enum cast, named or not.
            cdma2kTxDbmRespSubblock.RFBand = (Cdma2kBand)HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//RFBand
            index += 2;

            ushort channel = HelperFunctions.UMsLsToWord(bytes[index], bytes[index + 1]);//channel
            // The channel is kept as decimal text; for example, bytes 0x04 0x00 become "1024".
            cdma2kTxDbmRespSubblock.Channel = channel.ToString();

            return cdma2kTxDbmRespSubblock;

        }
    }
}
