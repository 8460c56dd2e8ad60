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

	public class GsmRxBerRequestConversion : INta2SubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Builds the 24-byte GSM RX BER request with id 4202. It holds 12 big-endian words and
		/// adds modulation and MCS between the expected level and the amount of bits.
		/// </summary>
		public byte[] ToIsiMessage(SubBlock subblock)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			// The cast yields null for any other subblock type, and the band access below then
			// throws NullReferenceException.
			GsmRXBerRequest castSubblock = subblock as GsmRXBerRequest;
			// Length = (2 bytes: subblock id + 2 bytes length + 2 bytes band + 2 bytes channel + 2 bytes RXANT number + 2 bytes expected level
			// + 2 bytes modulation + 2 bytes MCS + 2 bytes amount of Bits + 2 bytes sequence + 2 bytes duration + 2 bytes pattern)
			ushort length = 12 * 2;
			byte[] result = new byte[length];
			// Subblock identifier (2 bytes)
			result[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_BER_REQ);
			result[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_GSM_RX_BER_REQ);
			// Length (2 bytes)
			result[2] = (byte)(result[2] + HelperFunctions.MsOfWord(length));
			result[3] = (byte)(result[3] + HelperFunctions.LsOfWord(length));
			result[4] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFBand);
			result[5] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFBand);
			// Convert.ToUInt16 throws OverflowException for a channel below 0 or above 65535.
			UInt16 castedChannel = Convert.ToUInt16(castSubblock.Channel);
			result[6] = HelperFunctions.MsOfWord(castedChannel);
			result[7] = HelperFunctions.LsOfWord(castedChannel);
			result[8] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFSignalPath);
			result[9] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFSignalPath);
			result[10] = HelperFunctions.MsOfWord(castSubblock.ExpectedLevel);     // expected level
			result[11] = HelperFunctions.LsOfWord(castSubblock.ExpectedLevel);
			// The word order from here on fixes the byte positions the device expects: modulation
			// at bytes 12 and 13, and MCS at bytes 14 and 15.
			result[12] = HelperFunctions.MsOfWord(castSubblock.Modulation);     // modulation
			result[13] = HelperFunctions.LsOfWord(castSubblock.Modulation);
			result[14] = HelperFunctions.MsOfWord(castSubblock.MCS);     // MCS
			result[15] = HelperFunctions.LsOfWord(castSubblock.MCS);
			result[16] = HelperFunctions.MsOfWord(castSubblock.AmountOfBits);     // amount of Bits
			result[17] = HelperFunctions.LsOfWord(castSubblock.AmountOfBits);
			result[18] = HelperFunctions.MsOfWord(castSubblock.Sequence);            // sequence
			result[19] = HelperFunctions.LsOfWord(castSubblock.Sequence);
			result[20] = HelperFunctions.MsOfWord(castSubblock.Duration);     // duration
			result[21] = HelperFunctions.LsOfWord(castSubblock.Duration);
			result[22] = HelperFunctions.MsOfWord(castSubblock.ConfigPattern);     // pattern
			result[23] = HelperFunctions.LsOfWord(castSubblock.ConfigPattern);

			return result;
		}

	}
}
