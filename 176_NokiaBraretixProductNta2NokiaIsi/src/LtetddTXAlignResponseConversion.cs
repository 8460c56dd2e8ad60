using System.Collections.Generic;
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

	public class LtetddTXAlignResponseConversion : INta2ResponseSubblockConverter
	{

		private MarvinTraceSource trace;

		/// <summary>
		/// Parses an LTE TDD TX align reply with id 4351. It reads a header of 10 bytes followed by
		/// Num_of_measurements big-endian words.
		/// </summary>
		public ResponseSubBlock ToResponseSublock(byte[] bytes)
		{
			System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
			trace = new Marvin.Utilities.MarvinTraceSource(method.DeclaringType.Namespace);

			trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

			int offset = 0;
			// Subblock identifier
			ushort subBlockIdentifier = HelperFunctions.UMsLsToWord (bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
		    // A mismatched id throws before any measurement is read.
		    if (subBlockIdentifier != (ushort)SubblockIdsShared.TS_SB_NTA_LTETDD_TX_ALIGN_RESP)
			{
				trace.TraceError("In {0}, there is wrong subblock id reseived: 0x{1:X}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, subBlockIdentifier);
				throw new InvalidDataException("Wrong subblock id reseived");
			}
			// Length
			ushort length = HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Status
			short status = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Info
			short Info = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// Num_of_measurements
			short Num_of_measurements = HelperFunctions.MsLsToWord(bytes[offset], bytes[offset + 1]);
			offset = offset + 2;
			// List of Results
			System.Collections.Generic.List<ushort> resultList = new System.Collections.Generic.List<ushort>();
			// For example, a count of 3 reads bytes 10 to 15 and ends with offset at 16.
			for (int iii = 0; iii < Num_of_measurements; iii = iii + 1)
			{
				resultList.Add(HelperFunctions.UMsLsToWord(bytes[offset], bytes[offset + 1]));
				offset = offset + 2;
			}
			// Status and info are set after construction, and each measurement is kept as an
			// unsigned 16-bit value.
			LtetddTXAlignResponse result = new LtetddTXAlignResponse(resultList);
			result.Status = status;
			result.Info = Info;
			return result;
		}
	}
}
