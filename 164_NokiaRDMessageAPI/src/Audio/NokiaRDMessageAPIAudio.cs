/*
 * Serializable enums naming numeric audio service, test-result and test-type codes, with each
 * member's number fixed explicitly rather than by order.
 */
using System;

namespace Nokia.RD.MessageAPI.Audio
{	
	[Serializable]
	public enum ServiceId
	{
		AUD_ANALOG_IN = 0,
		AUD_ANALOG_OUT = 1,
		AUD_DSP_PARAMS = 2,
		AUD_DTMF = 3,
		AUD_TONE = 4,
		AUD_MIXER = 5,
		AUD_MODE = 6,
		AUD_DIGITAL_OUT = 7,
		AUD_MUTE = 8,
	}

	[Serializable]
	public enum TestFailureReason
	{
		/// <summary>
		/// Success is 255, not 0, so default(TestFailureReason) is AUD_SETTING_NOT_ALLOWED.
		/// </summary>
		AUD_TEST_OK = 255,
		AUD_SETTING_NOT_ALLOWED = 0,
		AUD_SETTING_NOT_POSSIBLE = 6,
		AUD_TEST_TYPE_NOT_AVAILABLE = 7,
		AUD_EANC_L_MIC_FAIL = 16,
		AUD_EANC_R_MIC_FAIL = 17,
		AUD_EANC_BOTH_MICS_FAIL = 18,
	}

	[Serializable]
	public enum TestType
	{
		AUD_TEST_HP_IN_AV_OUT = 17,
		AUD_TEST_AV_IN_IHF_OUT = 20,
		AUD_TEST_AV_IN_HP_OUT = 21,
	}
}
