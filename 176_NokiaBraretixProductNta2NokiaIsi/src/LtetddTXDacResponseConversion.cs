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

	public class LtetddTXDacResponseConversion : INta2ResponseSubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Parses an LTE TDD TX DAC reply. Every field is a 2-byte word, most significant byte
		/// first. The fixed layout is id, length, status, info, band and channel, so the input must
		/// hold at least 12 bytes.
		/// </summary>
		public ResponseSubBlock ToResponseSublock(byte[] bytes)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			// A new trace source is created on every call, named after the declaring type's
			// namespace.
			trace = new MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			int offset = 0;
			// Subblock identifier
			ushort subBlockIdentifier = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// The subblock id is checked before any field is read, so a reply of another type
			// fails here rather than being misparsed.
			if (subBlockIdentifier != (ushort)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_DAC_RESP)
			{
				trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockIdentifier);
				throw new InvalidDataException("Wrong subblock id reseived");
			}
			// Length
			ushort length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			LtetddTXDacResponse result = new LtetddTXDacResponse();
			// Status and info are read as signed words and widened to int, so the value 0xFFFF
			// becomes -1.
			result.Status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			result.Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Band
			result.RFBand = (LteBand)(UInt16)HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Channel
			result.LteChannel = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);

			return result;
		}
	}
}
