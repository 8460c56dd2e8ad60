using System;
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

	public class Cdma2kRXWaitV2RequestConversion : INta2SubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Builds the 16-byte CDMA2000 RSSI (RxWaitV2) request: id 4200, the length, then band,
		/// channel, RX path, trigger level, trigger mode and timeout, each a big-endian word.
		/// </summary>
		public byte[] ToIsiMessage(SubBlock subblock)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			// The cast yields null for any other subblock type, and the first field access then
			// throws NullReferenceException.
			Cdma2kRXWaitV2Request castSubblock = subblock as Cdma2kRXWaitV2Request;
			// Length = (2 bytes: subblock id + 2 bytes length + 2 bytes band + 2 bytes channel + 2 bytes RXANT number + 2 bytes trigger level + 2 bytes trigger mode + 2 bytes time-out period)
			ushort length = 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2;
			byte[] result = new byte[length];

			// Subblock identifier (2 bytes)
			result[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_WAIT_V2_REQ);
			result[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_WAIT_V2_REQ);
			// Length (2 bytes)
			result[2] = (byte)(result[2] + HelperFunctions.MsOfWord(length));
			result[3] = (byte)(result[3] + HelperFunctions.LsOfWord(length));
			result[4] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFBand);
			result[5] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFBand);
			// Convert.ToUInt16 throws OverflowException when the channel is outside 0 to 65535.
			UInt16 castedChannel = Convert.ToUInt16(castSubblock.Channel);
			result[6] = HelperFunctions.MsOfWord(castedChannel);
			result[7] = HelperFunctions.LsOfWord(castedChannel);
			result[8] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFSignalPath);
			result[9] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFSignalPath);
			result[10] = HelperFunctions.MsOfWord(castSubblock.TriggerLevel);
			result[11] = HelperFunctions.LsOfWord(castSubblock.TriggerLevel);
			// The 16-bit trigger mode, most significant byte first.
			result[12] = HelperFunctions.MsOfWord(castSubblock.TriggerMode);
			result[13] = HelperFunctions.LsOfWord(castSubblock.TriggerMode);
			result[14] = HelperFunctions.MsOfWord(castSubblock.Timeout);
			result[15] = HelperFunctions.LsOfWord(castSubblock.Timeout);
			return result;
		}
	}
}
