/*
 * Serializes an RX align request subblock into a fixed 16-byte ISI subblock. The subblock has a
 * 4-byte header (identifier and length) followed by six 16-bit fields, each written most
 * significant byte first through HelperFunctions.MsOfWord and LsOfWord. The header is filled
 * before the input is cast and checked, so a null subblock is still traced but raises
 * ArgumentNullException before any field is read. A subblock of another runtime type makes the
 * cast throw InvalidCastException.
 */
using System;
using System.Reflection;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;
using Nokia.Marvin.Utilities;
using Nokia.NtaBlockLibrary;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
    public class Cdma2kRxAlignRequestConversion : INta2SubblockConverter
    {
        /// <summary>
        /// Trace source for this converter; ToIsiMessage replaces it on every call, naming it after
        /// the declaring type's namespace.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// convert to isi message from cdma2k request subblock class
        /// </summary>
        /// <param name="subblock"></param>
        /// <returns></returns>
        public byte[] ToIsiMessage(SubBlock subblock)
        {
            trace = new MarvinTraceSource(MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().DeclaringType.Name);
            //get subblock length
            ushort length = 16;
      
            //create isi byte array
            byte[] isiMessage = new byte[length];

            //add subblock id
            isiMessage[0] += HelperFunctions.MsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_AGL_REQ_ID);
            // The new array starts zeroed, so += here yields the same bytes as plain assignment.
            isiMessage[1] += HelperFunctions.LsOfWord((ushort)SubBlockIdentifier.CDMA2K_RX_AGL_REQ_ID);
            //add subblock length
            isiMessage[2] += HelperFunctions.MsOfWord(length);
            isiMessage[3] += HelperFunctions.LsOfWord(length);
            //cast to cdma2k request subblock structure
            Cdma2kRXAlignRequest cdma2kRequestSubblock = (Cdma2kRXAlignRequest)subblock;

            // A null SubBlock passes the reference cast as null, so this check stops the property
            // reads below from raising NullReferenceException.
            if (cdma2kRequestSubblock == null)
            {
                throw new ArgumentNullException("cdma2kRXAlignRequest");
            }
           
            //set cdma rf band
            Cdma2kBand band = cdma2kRequestSubblock.RFBand;
            isiMessage[4] = HelperFunctions.MsOfWord((ushort)band);
            isiMessage[5] = HelperFunctions.LsOfWord((ushort)band);
            //set cdma2k channel
            ushort channelNumber=System.Convert.ToUInt16(cdma2kRequestSubblock.Channel);
            isiMessage[6] = HelperFunctions.MsOfWord(channelNumber);
            isiMessage[7] = HelperFunctions.LsOfWord(channelNumber);
            //set operation mode
            isiMessage[8] = HelperFunctions.MsOfWord((ushort)cdma2kRequestSubblock.RFSignalPath);
            isiMessage[9] = HelperFunctions.LsOfWord((ushort)cdma2kRequestSubblock.RFSignalPath);
            //set expected level
            isiMessage[10] = HelperFunctions.MsOfWord(cdma2kRequestSubblock.ExpectedLevel);
            isiMessage[11] = HelperFunctions.LsOfWord(cdma2kRequestSubblock.ExpectedLevel);
            //set duration
            isiMessage[12] = HelperFunctions.MsOfWord(cdma2kRequestSubblock.Duration);
            isiMessage[13] = HelperFunctions.LsOfWord(cdma2kRequestSubblock.Duration);
            //set spectrum config pattern
            isiMessage[14] = HelperFunctions.MsOfWord(cdma2kRequestSubblock.ConfigPattern);
            isiMessage[15] = HelperFunctions.LsOfWord(cdma2kRequestSubblock.ConfigPattern);
            //return isi message
            return isiMessage;
        }
    }
}
