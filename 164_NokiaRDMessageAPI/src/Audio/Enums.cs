/*
 * Declares the Audio namespace's serializable enums with explicit integer values: client types,
 * registration failure reasons, a status, attribute identifiers, layer update operations, message
 * identifiers, and loopback input, output, mode and gain settings.
 */
namespace Nokia.RD.MessageAPI.Audio
{
    #region [ Using Directives ]

    using System;

    #endregion

    [Serializable]
    public enum ClientType
    {
        AUD_NO_CLIENT_TYPE = 0,
        
        AUD_UI_CLIENT_TYPE = 1,
        
        AUD_CS_CLIENT_TYPE = 2,
        
        AUD_ACC_CLIENT_TYPE = 3,
        
        AUD_EXT_CLIENT_TYPE = 4,
        
        AUD_BATT_CLIENT_TYPE = 5,
        
        AUD_DSP_CLIENT_TYPE = 6,
        
        AUD_TEST_CLIENT_TYPE = 7,
        
        AUD_SOUND_CLIENT_TYPE = 8,
        
        AUD_CS_HIGH_CLIENT_TYPE = 9,
        
        AUD_VOL_CTRL_CLIENT_TYPE = 10,
        
        AUD_UI_2_CLIENT_TYPE = 11,
    }

    [Serializable]
    public enum RegisterFailureReason
    {
        /// <summary>
        /// The success member is 255 while failure reasons run from 2 to 6, so 0 and 1 have no
        /// member and casting them gives an unnamed value.
        /// </summary>
        AUD_REGISTER_OK = 255,
        
        AUD_CLIENT_NOT_REGISTERED = 2,
        
        AUD_SERVICE_NOT_AVAILABLE = 3,
        
        AUD_ATTRIBUTE_NOT_AVAILABLE = 4,
        
        AUD_ALL_SETTINGS_INVALID = 5,
        
        AUD_SETTING_NOT_POSSIBLE = 6,
    }

    [Serializable]
    public enum AudioStatus
    {
        /// <summary>
        /// This is the only member, and it has the same number as AUD_REGISTER_OK, but the two
        /// enums are distinct types and need a cast to be compared.
        /// </summary>
        AUD_OK = 255,
    }

    [Serializable]
    public enum AttributeId
    {
        AUD_ANA_MUTE_SWITCH = 0,
        
        AUD_DIGI_MUTE_SWITCH = 1,
    }

    [Serializable]
    public enum AudLayerOperation
    {
        /// <summary>
        /// The five operations are numbered 0 to 4 with no gaps.
        /// </summary>
        AUD_VALUE_SUBSTITUTE = 0,
        
        AUD_VALUE_INCREASE = 1,
        
        AUD_VALUE_DECREASE = 2,
        
        AUD_VALUE_BITWISE_OR = 3,
        
        AUD_VALUE_BITWISE_AND = 4,
    }

    [Serializable]
    public enum MessageIds
    {
        /// <summary>
        /// Members are not in numeric order, and AUD_LOOPBACK_REQ (44) and AUDIO_LOOPBACK_REQ (1)
        /// are separate identifiers despite their similar names.
        /// </summary>
        AUD_REGISTER_IN_REQ = 80,
        
        AUD_REGISTER_IN_OK_RESP = 81,
        
        AUD_REGISTER_IN_FAIL_RESP = 82,
        
        AUD_LAYER_UPDATE_REQ = 20,
        
        AUD_LAYER_UPDATE_OK_RESP = 21,
        
        AUD_LAYER_UPDATE_FAIL_RESP = 22,
        
        AUD_TEST_START_REQ = 28,
        
        AUD_TEST_START_OK_RESP = 29,
        
        AUD_TEST_START_FAIL_RESP = 30,
        
        AUD_TEST_STOP_REQ = 31,
        
        AUD_TEST_STOP_OK_RESP = 32,
        
        AUD_TEST_STOP_FAIL_RESP = 33,
        
        AUD_LOOPBACK_REQ = 44,
        
        AUD_LOOPBACK_RESP = 45,
        
        AUDIO_LOOPBACK_REQ = 1,
        
        AUDIO_LOOPBACK_RESP = 2,
        
        AUDIO_LOOPBACK_CLOSED_IND = 3,
    }

    [Serializable]
    public enum LoopbackInputSelection
    {
        /// <summary>
        /// Both loopback selection enums name 0 AUD_LOOPBACK_OFF, but as separate types a value of
        /// one converts to the other only by an explicit cast.
        /// </summary>
        AUD_LOOPBACK_OFF = 0,

        AUD_LOOPBACK_IN_HP_MIC = 1,

        AUD_LOOPBACK_IN_HP_MIC2 = 2,

        AUD_LOOPBACK_IN_AV_MIC = 3,

        AUD_LOOPBACK_IN_FM_MIC = 4,

        AUD_LOOPBACK_IN_USB_MIC = 5,

        AUD_LOOPBACK_IN_EANC_MIC1 = 6,

        AUD_LOOPBACK_IN_EANC_MIC2 = 7,

        AUD_LOOPBACK_IN_TONE_GENERATOR = 8,
    }

    [Serializable]
    public enum LoopbackOutputSelection
    {
        AUD_LOOPBACK_OFF = 0,

        AUD_LOOPBACK_OUT_HP = 1,

        AUD_LOOPBACK_OUT_IHF = 2,

        AUD_LOOPBACK_OUT_AV = 3,

        AUD_LOOPBACK_OUT_USB = 4,

        AUD_LOOPBACK_OUT_HAC = 5,

        AUD_LOOPBACK_OUT_FM_TX = 6,

        AUD_LOOPBACK_OUT_SIGNAL_ANALYSIS = 7,
    }

    [Serializable]
    public enum LoopbackMode
    {
        AUD_MODE_MONO = 0,
        
        AUD_MODE_STEREO = 1,
        
        AUD_MODE_LEFT = 2,
        
        AUD_MODE_RIGHT = 3,
    }

    [Serializable]
    public enum LoopbackGain
    {
        /// <summary>
        /// 32767 equals short.MaxValue, so unlike every other value in this file it does not fit in
        /// a byte.
        /// </summary>
        AUD_LOOPBACK_GAIN_DEFAULT = 32767,
    }
}
