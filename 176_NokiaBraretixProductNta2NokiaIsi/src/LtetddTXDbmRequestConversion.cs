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

	public class LtetddTXDbmRequestConversion : INta2SubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Builds the 44-byte LTE TDD TX dBm request block: id 4346, length, then 20 big-endian
		/// words from byte 4 to byte 43.
		/// </summary>
		public byte[] ToIsiMessage(SubBlock subblock)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			// Length = (2 bytes: subblock id + 2 bytes length + 20 fields * 2 bytes).
			ushort TX_DAC_LEVELS = 20;
			// 4 header bytes plus 20 words of 2 bytes gives 4 + 40 = 44. The length field carries
			// this total, header included.
			ushort length = (ushort)(4 + TX_DAC_LEVELS * 2);
			byte[] result = new byte[length];

			// Subblock identifier (2 bytes)
			result[0] = HelperFunctions.MsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_DBM_REQ);
			result[1] = HelperFunctions.LsOfWord((short)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_DBM_REQ);
			// Length (2 bytes)
			result[2] = HelperFunctions.MsOfWord(length);
			result[3] = HelperFunctions.LsOfWord(length);

			// The header is written before the type check, but a subblock of the wrong type still
			// throws before any array is returned.
			LtetddTXDbmRequest castSubblock = subblock as LtetddTXDbmRequest;
			if (null == castSubblock)
			{
				throw new ArgumentNullException("LtetddTxDbmRequest");
			}

			result[4] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFBand); 
			result[5] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFBand);
			// Convert.ToUInt16 throws OverflowException for a channel below 0 or above 65535.
			UInt16 castedChannel = Convert.ToUInt16(castSubblock.Channel);
			result[6] = HelperFunctions.MsOfWord(castedChannel);
			result[7] = HelperFunctions.LsOfWord(castedChannel);
			result[8] = HelperFunctions.MsOfWord((UInt16)castSubblock.RFSignalPath);
			result[9] = HelperFunctions.LsOfWord((UInt16)castSubblock.RFSignalPath);
			result[10] = HelperFunctions.MsOfWord(castSubblock.RadioFrameActivityAsInt16);
			result[11] = HelperFunctions.LsOfWord(castSubblock.RadioFrameActivityAsInt16);
			result[12] = HelperFunctions.MsOfWord(castSubblock.Bandwidth);
			result[13] = HelperFunctions.LsOfWord(castSubblock.Bandwidth);
			result[14] = HelperFunctions.MsOfWord(castSubblock.ResourceBlocks);
			result[15] = HelperFunctions.LsOfWord(castSubblock.ResourceBlocks);
			result[16] = HelperFunctions.MsOfWord(castSubblock.ResourceBlockStartIndex);
			result[17] = HelperFunctions.LsOfWord(castSubblock.ResourceBlockStartIndex);
			result[18] = HelperFunctions.MsOfWord(castSubblock.CyclicPrefix);
			result[19] = HelperFunctions.LsOfWord(castSubblock.CyclicPrefix);
			result[20] = HelperFunctions.MsOfWord(castSubblock.Modulation);
			result[21] = HelperFunctions.LsOfWord(castSubblock.Modulation);
			// Sf0Power to Sf9Power fill bytes 22 to 41 in subframe order. The device reads them by
			// position, so the order must stay as it is.
			result[22] = HelperFunctions.MsOfWord(castSubblock.Sf0Power);
			result[23] = HelperFunctions.LsOfWord(castSubblock.Sf0Power);
			result[24] = HelperFunctions.MsOfWord(castSubblock.Sf1Power);
			result[25] = HelperFunctions.LsOfWord(castSubblock.Sf1Power);
			result[26] = HelperFunctions.MsOfWord(castSubblock.Sf2Power);
			result[27] = HelperFunctions.LsOfWord(castSubblock.Sf2Power);
			result[28] = HelperFunctions.MsOfWord(castSubblock.Sf3Power);
			result[29] = HelperFunctions.LsOfWord(castSubblock.Sf3Power);
			result[30] = HelperFunctions.MsOfWord(castSubblock.Sf4Power);
			result[31] = HelperFunctions.LsOfWord(castSubblock.Sf4Power);
			result[32] = HelperFunctions.MsOfWord(castSubblock.Sf5Power);
			result[33] = HelperFunctions.LsOfWord(castSubblock.Sf5Power);
			result[34] = HelperFunctions.MsOfWord(castSubblock.Sf6Power);
			result[35] = HelperFunctions.LsOfWord(castSubblock.Sf6Power);
			result[36] = HelperFunctions.MsOfWord(castSubblock.Sf7Power);
			result[37] = HelperFunctions.LsOfWord(castSubblock.Sf7Power);
			result[38] = HelperFunctions.MsOfWord(castSubblock.Sf8Power);
			result[39] = HelperFunctions.LsOfWord(castSubblock.Sf8Power);
			result[40] = HelperFunctions.MsOfWord(castSubblock.Sf9Power);
			result[41] = HelperFunctions.LsOfWord(castSubblock.Sf9Power);

            // N_QPSK_LEVELS
            result[42] = 0x00;
            result[43] = 0x00;

			return result;
		}
	}
}
