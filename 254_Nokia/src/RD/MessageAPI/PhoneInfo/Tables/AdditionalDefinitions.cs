/*
 * Defines integer-backed enums in two namespaces that give names to fixed numeric codes. One
 * covers a product-info target; the rest cover test settings such as ADC channels, audio routes,
 * charge modes, radio bands, modulations, slot and subframe masks, sensor points, and result
 * statuses. Every member has an explicit value, so the integers, not the declaration order, are
 * what count. Reordering members changes nothing, but editing a value changes what every cast or
 * stored integer maps to. Some enums are dense ordinals, some are sparse with gaps, and several
 * are bit masks built from single powers of two.
 */
namespace Nokia.RD.MessageAPI.PhoneInfo.Tables
{
    using System;

    /// <summary>
    /// Has a single member, 4. Casting any other integer gives an unnamed value that Enum.IsDefined
    /// rejects, and default(InfoProductInfoTarget) is the unnamed 0.
    /// </summary>
    [Serializable]
    public enum InfoProductInfoTarget : int
    {
        INFO_PRODUCT_DEV_NAME = 4,
    }
}
namespace Nokia.RD.MessageAPI.SosTest.Tables
{
    using System;

    /// <summary>
    /// Sparse: there are gaps between 1 and 25, and nothing from 26 to 191. Code that walks
    /// channels should use Enum.GetValues rather than counting from 1.
    /// </summary>
    [Serializable]
    public enum TestNtaAdcLogicalChannel : int
    {
        TEST_NTA_ADC_VBAT = 1,
        TEST_NTA_ADC_VCHAR = 2,
        TEST_NTA_ADC_ICHAR = 3,
        TEST_NTA_ADC_BSI = 4,
        TEST_NTA_ADC_BTEMP = 5,
        TEST_NTA_ADC_PATEMP = 9,
        TEST_NTA_ADC_RF_BOM = 10,
        TEST_NTA_ADC_IBAT = 14,
        TEST_NTA_ADC_VBACK = 19,
        TEST_NTA_ADC_VBUS = 25,
        /// <summary>
        /// The sixteen vendor channels are contiguous, so VENDOR_CH_n equals 192 + n. For example,
        /// CH_5 is 197 and CH_15 is 207. The next value, 208, belongs to a different member.
        /// </summary>
        TEST_NTA_ADC_VENDOR_CH_0 = 192,
        TEST_NTA_ADC_VENDOR_CH_1 = 193,
        TEST_NTA_ADC_VENDOR_CH_2 = 194,
        TEST_NTA_ADC_VENDOR_CH_3 = 195,
        TEST_NTA_ADC_VENDOR_CH_4 = 196,
        TEST_NTA_ADC_VENDOR_CH_5 = 197,
        TEST_NTA_ADC_VENDOR_CH_6 = 198,
        TEST_NTA_ADC_VENDOR_CH_7 = 199,
        TEST_NTA_ADC_VENDOR_CH_8 = 200,
        TEST_NTA_ADC_VENDOR_CH_9 = 201,
        TEST_NTA_ADC_VENDOR_CH_10 = 202,
        TEST_NTA_ADC_VENDOR_CH_11 = 203,
        TEST_NTA_ADC_VENDOR_CH_12 = 204,
        TEST_NTA_ADC_VENDOR_CH_13 = 205,
        TEST_NTA_ADC_VENDOR_CH_14 = 206,
        TEST_NTA_ADC_VENDOR_CH_15 = 207,
        TEST_NTA_ADC_WIRELESS_CHARGER_DETECT = 208,
        TEST_NTA_ADC_MAIN_CAL = 254,
    }
    
    /// <summary>
    /// Starts at 1, so default(TestNtaAudioChannel), which is 0, matches no member.
    /// </summary>
    [Serializable]
    public enum TestNtaAudioChannel : int
    {
        TEST_NTA_AUDIO_CHANNEL_LEFT = 1,
        TEST_NTA_AUDIO_CHANNEL_RIGHT = 2,
    }
    
    [Serializable]
    public enum TestNtaAudioFileStore : int
    {
        TEST_NTA_AUDIO_TEMP_STORE = 0,
        TEST_NTA_AUDIO_FILE = 1,
    }
    
    /// <summary>
    /// IGNORE is 0, so an unset or default-initialised field of this type reads as IGNORE.
    /// </summary>
    [Serializable]
    public enum TestNtaChargeMode : int
    {
        TEST_NTA_EM_CHARGING_IGNORE = 0,
        TEST_NTA_EM_CHARGING_OFF = 1,
        TEST_NTA_EM_WALL_CHARGING_ON = 2,
        TEST_NTA_EM_USB_LOW_POWER_STATE = 3,
        TEST_NTA_EM_USB_HIGH_POWER_STATE = 4,
        TEST_NTA_EM_USB_UNLIMITED_POWER = 5,
        TEST_NTA_EM_CHARGING_RECEIVER_ENABLE = 6,
    }
    
    [Serializable]
    public enum TestNtaFmRadioAntenna : int
    {
        TEST_NTA_FM_RADIO_ANTENNA_EXTERNAL = 0,
        TEST_NTA_FM_RADIO_ANTENNA_INTERNAL = 1,
    }
    
    [Serializable]
    public enum TestNtaFmRadioMode : int
    {
        TEST_NTA_FM_RADIO_MODE_AUTO = 0,
        TEST_NTA_FM_RADIO_MODE_MONO = 1,
        TEST_NTA_FM_RADIO_MODE_STEREO = 2,
    }
    
    /// <summary>
    /// Members come in pairs where the second is the first plus one, so the lowest bit tells each
    /// pair apart (for example, GPS 6 and 7). Values 4 and 5 are not used.
    /// </summary>
    [Serializable]
    public enum TestNtaIdentifier : int
    {
        TEST_NTA_FOLD_SLIDE_MECH_CLOSED = 0,
        TEST_NTA_FOLD_SLIDE_MECH_OPEN = 1,
        TEST_NTA_DVBH_INACTIVE = 2,
        TEST_NTA_DVBH_ACTIVE = 3,
        TEST_NTA_GPS_INACTIVE = 6,
        TEST_NTA_GPS_ACTIVE = 7,
        TEST_NTA_ANTENNA_INACTIVE = 8,
        TEST_NTA_ANTENNA_ACTIVE = 9,
        TEST_NTA_RF_COMPENSATIONS_INACTIVE = 10,
        TEST_NTA_RF_COMPENSATIONS_ACTIVE = 11,
    }
    
    /// <summary>
    /// Each member is a distinct power of two, so members can be OR-ed into a mask. For example,
    /// HEADSET_MIC | AUX_MIC_1 is 2 | 16 = 18. The enum has no [Flags] attribute, so ToString on 18
    /// prints "18" rather than member names. AUX_MIC_6 (512) needs ten bits.
    /// </summary>
    [Serializable]
    public enum TestNtaInputChannel : int
    {
        TEST_NTA_AUDIO_REF_MIC = 1,
        TEST_NTA_AUDIO_HEADSET_MIC = 2,
        TEST_NTA_AUDIO_HEADSET_NAHJ_MIC = 4,
        TEST_NTA_AUDIO_ERROR_MIC = 8,
        TEST_NTA_AUDIO_AUX_MIC_1 = 16,
        TEST_NTA_AUDIO_AUX_MIC_2 = 32,
        TEST_NTA_AUDIO_AUX_MIC_3 = 64,
        TEST_NTA_AUDIO_AUX_MIC_4 = 128,
        TEST_NTA_AUDIO_AUX_MIC_5 = 256,
        TEST_NTA_AUDIO_AUX_MIC_6 = 512,
    }
    
    /// <summary>
    /// A power-of-two mask like the input channels, but its highest member, HAC at 128, still fits
    /// in one byte. Combining all eight members gives 255.
    /// </summary>
    [Serializable]
    public enum TestNtaOutputChannel : int
    {
        TEST_NTA_AUDIO_EARPIECE = 1,
        TEST_NTA_AUDIO_IHF_LEFT = 2,
        TEST_NTA_AUDIO_IHF_RIGHT = 4,
        TEST_NTA_AUDIO_HEADSET_LEFT = 8,
        TEST_NTA_AUDIO_HEADSET_RIGHT = 16,
        TEST_NTA_AUDIO_HEADSET_NAHJ_LEFT = 32,
        TEST_NTA_AUDIO_HEADSET_NAHJ_RIGHT = 64,
        TEST_NTA_AUDIO_HAC = 128,
    }
    
    /// <summary>
    /// Values follow the name suffix only up to 10. From CDMA2K_11 on, the value is larger than the
    /// suffix, and suffixes 15 and 16 are absent. A band number must not be cast straight to this
    /// enum past 10.
    /// </summary>
    [Serializable]
    public enum TestNtaRfBandCdmA2K : int
    {
        TEST_NTA_RF_BAND_CDMA2K_0 = 0,
        TEST_NTA_RF_BAND_CDMA2K_1 = 1,
        TEST_NTA_RF_BAND_CDMA2K_2 = 2,
        TEST_NTA_RF_BAND_CDMA2K_3 = 3,
        TEST_NTA_RF_BAND_CDMA2K_4 = 4,
        TEST_NTA_RF_BAND_CDMA2K_5 = 5,
        TEST_NTA_RF_BAND_CDMA2K_6 = 6,
        TEST_NTA_RF_BAND_CDMA2K_7 = 7,
        TEST_NTA_RF_BAND_CDMA2K_8 = 8,
        TEST_NTA_RF_BAND_CDMA2K_9 = 9,
        TEST_NTA_RF_BAND_CDMA2K_10 = 10,
        /// <summary>
        /// Here the suffix and value start to diverge: CDMA2K_11 is 17, CDMA2K_17 is 23, and
        /// CDMA2K_20 is 32.
        /// </summary>
        TEST_NTA_RF_BAND_CDMA2K_11 = 17,
        TEST_NTA_RF_BAND_CDMA2K_12 = 18,
        TEST_NTA_RF_BAND_CDMA2K_13 = 19,
        TEST_NTA_RF_BAND_CDMA2K_14 = 20,
        TEST_NTA_RF_BAND_CDMA2K_17 = 23,
        TEST_NTA_RF_BAND_CDMA2K_18 = 24,
        TEST_NTA_RF_BAND_CDMA2K_19 = 25,
        TEST_NTA_RF_BAND_CDMA2K_20 = 32,
        TEST_NTA_RF_BAND_CDMA2K_21 = 33,
    }
    
    [Serializable]
    public enum TestNtaRfBandGsm : int
    {
        TEST_NTA_RF_BAND_GSM850 = 0,
        TEST_NTA_RF_BAND_GSM900 = 1,
        TEST_NTA_RF_BAND_GSM1800 = 2,
        TEST_NTA_RF_BAND_GSM1900 = 3,
    }
    
    /// <summary>
    /// Each value is the band number in the name minus one. For example, LTE_20 is 19 and LTE_33 is
    /// 32. Bands 15, 16, and 22 to 32 have no member, so their slots are unused.
    /// </summary>
    [Serializable]
    public enum TestNtaRfBandLte : int
    {
        TEST_NTA_RF_BAND_LTE_1 = 0,
        TEST_NTA_RF_BAND_LTE_2 = 1,
        TEST_NTA_RF_BAND_LTE_3 = 2,
        TEST_NTA_RF_BAND_LTE_4 = 3,
        TEST_NTA_RF_BAND_LTE_5 = 4,
        TEST_NTA_RF_BAND_LTE_6 = 5,
        TEST_NTA_RF_BAND_LTE_7 = 6,
        TEST_NTA_RF_BAND_LTE_8 = 7,
        TEST_NTA_RF_BAND_LTE_9 = 8,
        TEST_NTA_RF_BAND_LTE_10 = 9,
        TEST_NTA_RF_BAND_LTE_11 = 10,
        TEST_NTA_RF_BAND_LTE_12 = 11,
        TEST_NTA_RF_BAND_LTE_13 = 12,
        TEST_NTA_RF_BAND_LTE_14 = 13,
        TEST_NTA_RF_BAND_LTE_17 = 16,
        TEST_NTA_RF_BAND_LTE_18 = 17,
        TEST_NTA_RF_BAND_LTE_19 = 18,
        TEST_NTA_RF_BAND_LTE_20 = 19,
        TEST_NTA_RF_BAND_LTE_21 = 20,
        TEST_NTA_RF_BAND_LTE_33 = 32,
        TEST_NTA_RF_BAND_LTE_34 = 33,
        TEST_NTA_RF_BAND_LTE_35 = 34,
        TEST_NTA_RF_BAND_LTE_36 = 35,
        TEST_NTA_RF_BAND_LTE_37 = 36,
        TEST_NTA_RF_BAND_LTE_38 = 37,
        TEST_NTA_RF_BAND_LTE_39 = 38,
        TEST_NTA_RF_BAND_LTE_40 = 39,
    }
    
    /// <summary>
    /// Each value is the Roman numeral in the name minus one, so TDSCDMA_I is 0 and TDSCDMA_VI is
    /// 5.
    /// </summary>
    [Serializable]
    public enum TestNtaRfBandTdscdma : int
    {
        TEST_NTA_RF_BAND_TDSCDMA_I = 0,
        TEST_NTA_RF_BAND_TDSCDMA_II = 1,
        TEST_NTA_RF_BAND_TDSCDMA_III = 2,
        TEST_NTA_RF_BAND_TDSCDMA_IV = 3,
        TEST_NTA_RF_BAND_TDSCDMA_V = 4,
        TEST_NTA_RF_BAND_TDSCDMA_VI = 5,
    }
    
    /// <summary>
    /// As with TD-SCDMA, each value is the Roman numeral minus one. The sequence runs without gaps
    /// to XXII (21), then jumps to XXV (24), leaving 22 and 23 unnamed.
    /// </summary>
    [Serializable]
    public enum TestNtaRfBandWcdma : int
    {
        TEST_NTA_RF_BAND_WCDMA_I = 0,
        TEST_NTA_RF_BAND_WCDMA_II = 1,
        TEST_NTA_RF_BAND_WCDMA_III = 2,
        TEST_NTA_RF_BAND_WCDMA_IV = 3,
        TEST_NTA_RF_BAND_WCDMA_V = 4,
        TEST_NTA_RF_BAND_WCDMA_VI = 5,
        TEST_NTA_RF_BAND_WCDMA_VII = 6,
        TEST_NTA_RF_BAND_WCDMA_VIII = 7,
        TEST_NTA_RF_BAND_WCDMA_IX = 8,
        TEST_NTA_RF_BAND_WCDMA_X = 9,
        TEST_NTA_RF_BAND_WCDMA_XI = 10,
        TEST_NTA_RF_BAND_WCDMA_XII = 11,
        TEST_NTA_RF_BAND_WCDMA_XIII = 12,
        TEST_NTA_RF_BAND_WCDMA_XIV = 13,
        TEST_NTA_RF_BAND_WCDMA_XV = 14,
        TEST_NTA_RF_BAND_WCDMA_XVI = 15,
        TEST_NTA_RF_BAND_WCDMA_XVII = 16,
        TEST_NTA_RF_BAND_WCDMA_XVIII = 17,
        TEST_NTA_RF_BAND_WCDMA_XIX = 18,
        TEST_NTA_RF_BAND_WCDMA_XX = 19,
        TEST_NTA_RF_BAND_WCDMA_XXI = 20,
        TEST_NTA_RF_BAND_WCDMA_XXII = 21,
        TEST_NTA_RF_BAND_WCDMA_XXV = 24,
    }
    
    /// <summary>
    /// A dense ordinal from 0 to 5 in the order of the names, so comparing values orders the
    /// bandwidths as listed.
    /// </summary>
    [Serializable]
    public enum TestNtaRfBandwidthLte : int
    {
        TEST_NTA_RF_LTE_BW_1M4 = 0,
        TEST_NTA_RF_LTE_BW_3M = 1,
        TEST_NTA_RF_LTE_BW_5M = 2,
        TEST_NTA_RF_LTE_BW_10M = 3,
        TEST_NTA_RF_LTE_BW_20M = 4,
        TEST_NTA_RF_LTE_BW_30M = 5,
    }
    
    [Serializable]
    public enum TestNtaRfDataType : int
    {
        TEST_SEQ_RF_ALL_0 = 0,
        TEST_SEQ_RF_ALL_1 = 1,
        TEST_SEQ_RF_PSEUDO = 2,
        TEST_SEQ_RF_STATIC = 3,
        TEST_SEQ_RF_DUMMY = 4,
    }
    
    [Serializable]
    public enum TestNtaRfGsmModulation : int
    {
        TEST_NTA_RF_GSM_GMSK = 0,
        TEST_NTA_RF_GSM_8PSK = 1,
    }
    
    /// <summary>
    /// TS_n equals 1 &lt;&lt; n, and TS_NONE (0) has no bit set. For example, TS_0 | TS_2 is 1 | 4
    /// = 5. All eight slots fit in one byte.
    /// </summary>
    [Serializable]
    public enum TestNtaRfGsmTime : int
    {
        TEST_NTA_RF_GSM_TS_NONE = 0,
        TEST_NTA_RF_GSM_TS_0 = 1,
        TEST_NTA_RF_GSM_TS_1 = 2,
        TEST_NTA_RF_GSM_TS_2 = 4,
        TEST_NTA_RF_GSM_TS_3 = 8,
        TEST_NTA_RF_GSM_TS_4 = 16,
        TEST_NTA_RF_GSM_TS_5 = 32,
        TEST_NTA_RF_GSM_TS_6 = 64,
        TEST_NTA_RF_GSM_TS_7 = 128,
    }
    
    [Serializable]
    public enum TestNtaRfLte : int
    {
        TEST_NTA_RF_LTE_QPSK = 0,
        TEST_NTA_RF_LTE_16QAM = 1,
        TEST_NTA_RF_LTE_64QAM = 2,
    }
    
    [Serializable]
    public enum TestNtaRfLteCp : int
    {
        TEST_NTA_RF_LTE_CP_NORMAL = 0,
        TEST_NTA_RF_LTE_CP_EXTENDED = 1,
    }
    
    /// <summary>
    /// SF_n equals 1 &lt;&lt; n, so SF_NONE is the empty mask and SF_0 through SF_9 together give
    /// 1023. The upper members need ten bits, so the full mask does not fit in a byte.
    /// </summary>
    [Serializable]
    public enum TestNtaRfLteSfMask : int
    {
        TEST_NTA_RF_LTE_SF_NONE = 0,
        TEST_NTA_RF_LTE_SF_0 = 1,
        TEST_NTA_RF_LTE_SF_1 = 2,
        TEST_NTA_RF_LTE_SF_2 = 4,
        TEST_NTA_RF_LTE_SF_3 = 8,
        TEST_NTA_RF_LTE_SF_4 = 16,
        TEST_NTA_RF_LTE_SF_5 = 32,
        TEST_NTA_RF_LTE_SF_6 = 64,
        TEST_NTA_RF_LTE_SF_7 = 128,
        TEST_NTA_RF_LTE_SF_8 = 256,
        TEST_NTA_RF_LTE_SF_9 = 512,
    }
    
    [Serializable]
    public enum TestNtaRfMeasure : int
    {
        TEST_NTA_RF_SELECT_IQ = 0,
        TEST_NTA_RF_SELECT_I = 1,
        TEST_NTA_RF_SELECT_Q = 2,
    }
    
    [Serializable]
    public enum TestNtaRfPath : int
    {
        TEST_NTA_RF_RX = 0,
        TEST_NTA_RF_TX = 1,
        TEST_NTA_RF_RX_TX = 2,
    }
    
    [Serializable]
    public enum TestNtaRfRadioConfigCdmA2K : int
    {
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC1 = 1,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC2 = 2,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC3 = 3,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC4 = 4,
    }
    
    [Serializable]
    public enum TestNtaRfSignalPath : int
    {
        TEST_NTA_RF_PATH_MAIN = 0,
        TEST_NTA_RF_PATH_DIVERSITY = 1,
    }
    
    [Serializable]
    public enum TestNtaRfSystem : int
    {
        TEST_NTA_RF_GSM = 0,
        TEST_NTA_RF_WCDMA = 1,
        TEST_NTA_RF_TDSCDMA = 2,
        TEST_NTA_RF_LTE = 3,
        TEST_NTA_RF_CDMA2K = 4,
    }
    
    [Serializable]
    public enum TestNtaRfTdscdmaModulation : int
    {
        TEST_NTA_RF_TDSCDMA_QPSK = 0,
        TEST_NTA_RF_TDSCDMA_8PSK = 1,
        TEST_NTA_RF_TDSCDMA_16QAM = 2,
        TEST_NTA_RF_TDSCDMA_CW = 3,
    }
    
    /// <summary>
    /// The same shift pattern as the GSM slot mask, but with seven slots, so the full mask is 127.
    /// </summary>
    [Serializable]
    public enum TestNtaRfTdscdmaTime : int
    {
        TEST_NTA_RF_TDSCDMA_TS_NONE = 0,
        TEST_NTA_RF_TDSCDMA_TS_0 = 1,
        TEST_NTA_RF_TDSCDMA_TS_1 = 2,
        TEST_NTA_RF_TDSCDMA_TS_2 = 4,
        TEST_NTA_RF_TDSCDMA_TS_3 = 8,
        TEST_NTA_RF_TDSCDMA_TS_4 = 16,
        TEST_NTA_RF_TDSCDMA_TS_5 = 32,
        TEST_NTA_RF_TDSCDMA_TS_6 = 64,
    }
    
    /// <summary>
    /// DEFAULT_VALUES is declared first but is 1. That makes default(TestNtaSelection) the 0
    /// member, CALIBRATED_VALUES, regardless of declaration order.
    /// </summary>
    [Serializable]
    public enum TestNtaSelection : int
    {
        TEST_NTA_RF_DEFAULT_VALUES = 1,
        TEST_NTA_RF_CALIBRATED_VALUES = 0,
    }
    
    /// <summary>
    /// This enum and the two sensor enums after it start at 1, so 0 is never a named point or
    /// status.
    /// </summary>
    [Serializable]
    public enum TestNtaSensorAccelerometerPointType : int
    {
        TEST_NTA_SENSOR_ACCELEROMETER_POINT_FLAT = 1,
    }
    
    [Serializable]
    public enum TestNtaSensorAlsPointType : int
    {
        TEST_NTA_SENSOR_ALS_POINT_VISIBLE_LIGHT = 1,
    }
    
    [Serializable]
    public enum TestNtaSensorProximityPointType : int
    {
        TEST_NTA_SENSOR_PROXIMITY_REFLECTOR_ON = 1,
        TEST_NTA_SENSOR_PROXIMITY_REFLECTOR_OFF = 2,
    }
    
    [Serializable]
    public enum TestNtaSensorProximityStatusType : int
    {
        TEST_NTA_SENSOR_PROXIMITY_DETECTED = 1,
        TEST_NTA_SENSOR_PROXIMITY_NOT_DETECTED = 2,
    }
    
    /// <summary>
    /// TEST_NTA_OK is the only zero member. The failure codes 1 to 9 are positive, but
    /// PERMISSION_DENIED is negative.
    /// </summary>
    [Serializable]
    public enum TestNtaStatus : int
    {
        TEST_NTA_OK = 0,
        TEST_NTA_NOT_SUPPORTED = 1,
        TEST_NTA_ILLEGAL_PARAMETER = 2,
        TEST_NTA_TIMEOUT = 3,
        TEST_NTA_BUSY = 4,
        TEST_NTA_EXECUTION_FAIL = 5,
        TEST_NTA_TEST_FAIL = 6,
        TEST_NTA_DRIVER_FAIL = 7,
        TEST_NTA_TEST_FAIL_INFO_LAST_RSSI = 8,
        TEST_NTA_TEST_FAIL_INFO_MAX_RSSI = 9,
        /// <summary>
        /// Negative, so a test like status &gt; TEST_NTA_OK does not classify it as a failure.
        /// Compare against TEST_NTA_OK for inequality instead.
        /// </summary>
        TEST_NTA_PERMISSION_DENIED = -46,
    }
    
    /// <summary>
    /// Each value splits into two bytes. The low byte equals the CW member with the same frequency
    /// prefix (2P4G is 0, 4P9G is 1, 5G is 2). The high byte is shared by members with the same
    /// standard suffix. For example, 5G_802P11n is 1026 = 4 × 256 + 2, and its high byte 4 matches
    /// 2P4G_802P11n (1024).
    /// </summary>
    [Serializable]
    public enum TestNtaWlanBand : int
    {
        TEST_NTA_WLAN_BAND_2P4G_CW = 0,
        TEST_NTA_WLAN_BAND_2P4G_802P11b = 512,
        TEST_NTA_WLAN_BAND_2P4G_802P11g = 768,
        TEST_NTA_WLAN_BAND_2P4G_802P11n = 1024,
        TEST_NTA_WLAN_BAND_2P4G_802P11ad = 1792,
        TEST_NTA_WLAN_BAND_4P9G_CW = 1,
        TEST_NTA_WLAN_BAND_4P9G_802P11y = 1281,
        TEST_NTA_WLAN_BAND_5G_CW = 2,
        TEST_NTA_WLAN_BAND_5G_802P11a = 258,
        TEST_NTA_WLAN_BAND_5G_802P11n = 1026,
        TEST_NTA_WLAN_BAND_5G_802P11ac = 1538,
        TEST_NTA_WLAN_BAND_5G_802P11ad = 1794,
    }
    
    [Serializable]
    public enum TsSensorTestAction : int
    {
        TEST_SENSOR_GYROSCOPE_CALIBRATE = 80,
    }
    
    /// <summary>
    /// The members are not declared in numeric order: TEST_OK is 0 and is the default, TEST_FAIL is
    /// 64, and the other two are 97 and 99.
    /// </summary>
    [Serializable]
    public enum TsSensorTestStatus : int
    {
        TEST_WRONG_ACTION = 97,
        TEST_ALREADY_STARTED = 99,
        TEST_OK = 0,
        TEST_FAIL = 64,
    }
}
