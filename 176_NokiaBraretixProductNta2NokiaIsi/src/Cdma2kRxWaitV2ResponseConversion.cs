using System;
using System.IO;
using Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation;

using Nokia.Marvin.Utilities;

using Nokia.NtaBlockLibrary;
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.IsiAdaptation.Conversions
{
	/*
	 * The following classes provide the conversion
	 * implementations for a generic connection; i.e. GSM, WCDMA, LTE etc.
	 *
	 * The classes follow the naming convention of:
	 *
	 * [Generictype][SubBlockType]{Request|Response}Conversion
	 *
	 * where
	 * ---------------Generictype -----------------
	 * [Generictype] is one of
	 *
	 *	Gsm - for conversions for methods of IGsmConnection
	 *	Cdma - for conversions for methods of ICdmaConnection
	 *
	 * --------------- SubblockType -----------------
	 *  [SubBlockType] is one of  (maps directly to the subblock type)
	 *
	 *	Tx - for transmiter power measurement subblocks
	 *	RxBer - for Bit error rate methos
	 *	RxWait - for RSSI methods
	 *	Sensitivity - for sensitivity methods
	 *	RxWaitv2 - for "2nd version" of RSSI methods
	 *
	 *--------------- Request vs Response  -----------------
	 *  [Direction] is either
	 *  Request - for outgoing 'request' messages
	 *	Reponse - for incoming 'response' messages
	 *
	 */

	public class Cdma2kRxWaitV2ResponseConversion : INta2ResponseSubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Parses a CDMA2000 RSSI reply with id 4201. It reads 7 big-endian words, so the input
		/// must hold at least 14 bytes.
		/// </summary>
		public ResponseSubBlock ToResponseSublock(byte[] bytes)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			int offset = 0;
			// Subblock identifier
			ushort subBlockIdentifier = (ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// A wrong id throws InvalidDataException before the result object is created.
			if (subBlockIdentifier != (ushort)SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_WAIT_V2_RESP)
			{
				trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockIdentifier);
				throw new InvalidDataException("Wrong subblock id reseived");
			}
			Cdma2kRXWaitV2Response result = new Cdma2kRXWaitV2Response();
			// Length
			UInt16 Length = (ushort)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			result.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			result.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Band
			result.RFBand = (Cdma2kBand)(UInt16)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Channel
			result.Channel = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]).ToString();
			offset = offset + 2;
			// The RSSI is kept as the raw signed word, and no unit conversion is done here.
			result.RSSIValue = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;

			return result;
		}
	}
}
