/*
 * Serializable enums of numeric state, action, status and bootup codes. Several share member names
 * and numbers, so a value moves between them only by casting its integer.
 */
using System;

namespace Nokia.RD.MessageAPI.Mtc.Tables
{
	[Serializable]
	public enum CommIsaEntityNotReachableStatus
	{
		COMM_ISA_ENTITY_NOT_AVAILABLE = 0,
		COMM_ISA_ENTITY_NOT_EXISTING = 1,
	}

	[Serializable]
	public enum CommStringType
	{
		COMM_STRING_ASCII = 0,
		COMM_STRING_UNICODE = 1,
	}

	[Serializable]
	public enum MtcAction
	{
		MTC_READY = 4,
	}

	[Serializable]
	public enum MtcBootupIdentifier
	{
		/// <summary>
		/// Each member is a single bit from 0x1 to 0x8000, so identifiers can be OR-ed into a
		/// 16-bit mask and tested with &amp;. For example, RF|FM gives 0x9.
		/// </summary>
		RF = 0x1,
		WLAN = 0x2,
		BT = 0x4,
		FM = 0x8,
		GPS = 0x0010,
		Res6 = 0x0020,
		Res7 = 0x0040,
		Res8 = 0x0080,
		Res9 = 0x0100,
		Res10 = 0x0200,
		Res11 = 0x0400,
		Res12 = 0x0800,
		Res13 = 0x1000,
		Res14 = 0x2000,
		Res15 = 0x4000,
		Res16 = 0x8000,
	}

	[Serializable]
	public enum MtcIndAction
	{
		MTC_READY = 4,
	}

	[Serializable]
	public enum MtcIndStateConstants
	{
		MTC_LOCAL = 5,
		MTC_TEST = 4,
		/// <summary>
		/// MTC_RF_INACTIVE and MTC_EXPOSE_FLASHPORT are both 10, so ToString or a switch cannot
		/// tell them apart.
		/// </summary>
		MTC_RF_INACTIVE = 10,
		MTC_EXPOSE_FLASHPORT = 10,
		// The states that device control requests and reads besides the above; off, normal and
		// shutdown take the numbers of its DeviceMode, WRONGTOKEN is no state of the phone.
		MTC_OFF = 0,
		MTC_NORMAL = 1,
		MTC_SHUTDOWN = 6,
		MTC_SIMPROTECT = 8,
		/// <summary>
		/// At -1 it lies below every real state number.
		/// </summary>
		WRONGTOKEN = -1,
	}

	[Serializable]
	public enum MtcInfoOkFail
	{
		MTC_OK = 0,
		MTC_FAIL = 1,
	}

	[Serializable]
	public enum MtcPowerOffInfo
	{
		MTC_NORMAL_POWER_OFF = 0,
	}

	[Serializable]
	public enum MtcSleepRespStatus
	{
		MTC_OK = 0,
		MTC_NOT_ALLOWED = 2,
	}

	[Serializable]
	public enum MtcStateConstants
	{
		MTC_POWER_OFF = 0,
		MTC_TEST = 4,
		MTC_LOCAL = 5,
		MTC_TEST_SERVER_SHUTDOWN = 6,
		MTC_RF_INACTIVE = 10,
		MTC_EXPOSE_FLASHPORT = 10,
	}

	[Serializable]
	public enum MtcStateRespStatus
	{
		MTC_OK = 0,
		MTC_FAIL = 1,
		MTC_NOT_ALLOWED = 2,
		/// <summary>
		/// The numbers skip 3 and 4, and MtcStatusInfo repeats this exact numbering.
		/// </summary>
		MTC_STATE_TRANSITION_GOING_ON = 5,
		MTC_ALREADY_ACTIVE = 6,
	}

	[Serializable]
	public enum MtcStatusInfo
	{
		MTC_OK = 0,
		MTC_FAIL = 1,
		MTC_NOT_ALLOWED = 2,
		MTC_STATE_TRANSITION_GOING_ON = 5,
		MTC_ALREADY_ACTIVE = 6,
	}
}
