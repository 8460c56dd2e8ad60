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

	public class LtetddTXAlignRequestConversion : INta2SubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Builds the 12-byte LTE TDD TX align request: id 4350, length, band, channel, duration
		/// and config pattern, each a big-endian word.
		/// </summary>
		public byte[] ToIsiMessage(SubBlock subblock)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			// The subblock is cast with as, so any other type gives null here and the first member
			// access throws NullReferenceException.
			LtetddTXAlignRequest castSubblock = subblock as LtetddTXAlignRequest;
			// Length = (2 bytes: subblock id + 2 bytes length + 2 bytes band + 2 bytes channel + 
            //           2 bytes duration + 2 bytes config_pattern)
			ushort length = 2 /* subblock id */ + 2 /* length */ + 2 /* band */ + 2 /* channel */ + 
                            2 /* duration */ + 2 /* config_pattern */;
			byte[] result = new byte[length];

			// Subblock identifier (2 bytes)
			result[0] = HelperFunctions.MsOfWord ((short)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_ALIGN_REQ);
			result[1] = HelperFunctions.LsOfWord ((short)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_ALIGN_REQ);
			// Length (2 bytes)
			result[2] = (byte) (result[2] + HelperFunctions.MsOfWord (length));
			result[3] = (byte) (result[3] + HelperFunctions.LsOfWord (length));

			result[4] = HelperFunctions.MsOfWord ((UInt16) castSubblock.RFBand); 
			result[5] = HelperFunctions.LsOfWord ((UInt16) castSubblock.RFBand);
			// Convert.ToUInt16 throws OverflowException when the channel is outside 0 to 65535.
			UInt16 castedChannel = Convert.ToUInt16(castSubblock.Channel);
			result[6] = HelperFunctions.MsOfWord(castedChannel);
			result[7] = HelperFunctions.LsOfWord(castedChannel);
			result[8] = HelperFunctions.MsOfWord(castSubblock.Duration);
			result[9] = HelperFunctions.LsOfWord(castSubblock.Duration);
			result[10] = HelperFunctions.MsOfWord(castSubblock.ConfigPattern);
			result[11] = HelperFunctions.LsOfWord(castSubblock.ConfigPattern);

			return result;
		}
	}
}
