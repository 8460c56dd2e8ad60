/*
 * Serializable enums of numeric radio status, message, operation-mode and subblock codes.
 */
using System;

namespace Nokia.RD.MessageAPI.FM
{
	[Serializable]
	public enum FMStatus
	{
		FM_OK = 0,
	}

	[Serializable]
	public enum MessageIds
	{
		RADIO_ON_REQ = 0,
		RADIO_OFF_REQ = 1,
		RADIO_SEARCH_REQ = 8,
		RADIO_SEARCH_RESP = 9,
		RADIO_RX_LEVEL_GET_REQ = 32,
		RADIO_RX_LEVEL_GET_RESP = 33,
		/// <summary>
		/// The search and level pairs follow response = request + 1 (8/9, 32/33), but this value
		/// stands alone at 21.
		/// </summary>
		RADIO_OK_RESP = 21,
	}

	[Serializable]
	public enum OperationMode
	{
		RADIO_ON_WITHOUT_AUDIO_ROUTING = 3,
		RADIO_NORMAL = 0,
		RADIO_IHF = 1,
		RADIO_ALARM = 2,
	}

	[Serializable]
	public enum SubblockIds
	{
		RADIO_FREQUENCY = 2,
	}
}
