/*
 * Parses a WCDMA receive gain calibration response subblock into a WcdmaRXGainCalibResponse. It
 * reads two-byte fields in a fixed order (id, length, status, info, point count) and then collects
 * the point count of unsigned 16-bit data words. If the id is not
 * TS_SB_NTA_WCDMA_RX_GAIN_CALIB_RESP, it traces an error and throws InvalidDataException. The
 * length field only moves the cursor forward.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using Nokia.NtaBlockLibrary;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class WcdmaRxGainCalibResponseConversion : INta2ResponseSubblockConverter
    {
        #region Private fields
        /// <summary>
        /// Trace source rebuilt on each ToResponseSublock call.
        /// </summary>
        private MarvinTraceSource trace;
        #endregion

        #region INta2ResponseSubblockConverter Members
        public ResponseSubBlock ToResponseSublock(byte[] bytes)
        {
            this.trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            // Cursor into bytes. The five header fields take 10 bytes, so data words start at
            // offset 10.
            int position = 0;


            //Subblock ID
            ushort isiSubblockId = HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            const int expected = (int)SubblockIdsShared.TS_SB_NTA_WCDMA_RX_GAIN_CALIB_RESP;
            // This check runs before status, info or data are read, so a foreign subblock never
            // reaches the result object.
            if (isiSubblockId != expected)
            {
                trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", MethodBase.GetCurrentMethod().DeclaringType.Name, isiSubblockId);
                throw new InvalidDataException("Wrong subblock id reseived");
            }

            //Subblock length
            ushort isiSubblockLength = HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            //status
            Int16 status = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;
            //info
            Int16 info = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            //number of points
            Int16 numberOfPoints = HelperFunctions.MsLsToWord(bytes[position], bytes[position + 1]);
            position += 2;

            var data = new List<ushort>();

            // Because the count is signed, zero or a negative value gives an empty Data list. A
            // count that runs past the end of bytes throws IndexOutOfRangeException. Example: a
            // count of 4 reads offsets 10 to 17.
            for (int i = 0; i < numberOfPoints; i++)
            {
                data.Add(HelperFunctions.UMsLsToWord(bytes[position], bytes[position + 1]));
                position += 2;
            }

            // Built empty, then Status, Info and Data are set through properties.
            WcdmaRXGainCalibResponse wcdmaRXGainCalibResponse = new WcdmaRXGainCalibResponse();
            wcdmaRXGainCalibResponse.Status = status;
            wcdmaRXGainCalibResponse.Info = info;
            wcdmaRXGainCalibResponse.Data = data;

            return wcdmaRXGainCalibResponse;
        }
        #endregion
    }
}
