/*
 * Serializable enums for call operations, result codes, request and response message ids, network
 * states and radio access types, each with an explicitly fixed number.
 */
using System;

namespace Nokia.RD.MessageAPI.CallTest
{
	[Serializable]
	public enum CallOperation
	{
		MAKE_MO_VOICE_CALL = 1,
		END_MO_VOICE_CALL = 2,
		ANSWER_MT_VOICE_CALL = 3,
		END_MT_VOICE_CALL = 4,
	}

	[Serializable]
	public enum CallResult
	{
		PHONE_OK = 0,
		PHONE_NOT_READY = 1,
		PHONE_CALLING_ERR = 2,
		PHONE_ENDCALLING_ERR = 3,
		PHONE_ANSWERING_ERR = 4,
		PHONE_ENDANSWERING_ERR = 5,
		PHONE_ONLINE_ERR = 6,
		PHONE_NETWORKSCAN_ERR = 7,
	}

	[Serializable]
	public enum MessageIds
	{
		/// <summary>
		/// Each response id is its request id plus one, so 17 is answered by 18.
		/// </summary>
		PHONECALL_CALLING_OPT_REQ = 17,
		PHONECALL_CALLING_OPT_RESP = 18,
		MODEM_NETWORK_SCAN_REQ = 19,
		MODEM_NETWORK_SCAN_RESP = 20,
		MODEM_NETWORK_QUERY_REQ = 21,
		MODEM_NETWORK_QUERY_RESP = 22,
	}

	[Serializable]
	public enum Networkstate
	{
		/// <summary>
		/// Numbering starts at 1, so default(Networkstate) has no named member.
		/// </summary>
		NETWORK_UNKNOWN = 1,
		NETWORK_SCANING = 2,
		NETWORK_AVAILABLE = 3,
		NETWORK_ERR = 4,
	}

	[Serializable]
	public enum RadioAccessType
	{
		RADIO_IF_GSM = 4,
		RADIO_IF_UMTS = 5,
		RADIO_IF_LTE = 8,
		RADIO_IF_TDSCDMA = 9,
	}

}
