/*
 * Serializable enums that give names to the numeric codes of an RF test interface: result
 * statuses, band choices for each radio system, time-slot and subframe masks, modulations,
 * bandwidths, signal paths and selectors. There is no logic here; other code passes these values,
 * so each member's explicit number is what matters, not its name or position. The band enums of
 * different systems reuse the same small integers, so a raw band number means nothing without the
 * matching TestNtaRfSystem. The masks are plain enums without [Flags], so they must be combined by
 * casting and bitwise OR.
 */
using System;

namespace Nokia.RD.MessageAPI.NtaRfTest.Tables
{
    [Serializable]
    public enum SharedConstants
    {
        /// <summary>
        /// The only member; its value is 1.
        /// </summary>
        TEST_SERVER_NTA_RF_ANY_SIZE = 1
    }
    
    [Serializable]
    public enum TestNtaStatus
    {
        /// <summary>
        /// Zero is success, and it is also default(TestNtaStatus), so a status that was never
        /// assigned reads as OK.
        /// </summary>
        TEST_NTA_OK = 0,
        TEST_NTA_NOT_SUPPORTED = 1,
        TEST_NTA_ILLEGAL_PARAMETER = 2,
        TEST_NTA_TIMEOUT = 3,
        TEST_NTA_BUSY = 4,
        TEST_NTA_EXECUTION_FAIL = 5,
        TEST_NTA_TEST_FAIL = 6,
        TEST_NTA_DRIVER_FAIL = 7,
        /// <summary>
        /// Values 8 and 9 are failure codes, like TEST_NTA_TEST_FAIL, so anything other than
        /// TEST_NTA_OK should be treated as a failure.
        /// </summary>
        TEST_NTA_TEST_FAIL_INFO_LAST_RSSI = 8,
        TEST_NTA_TEST_FAIL_INFO_MAX_RSSI = 9,

        /// <summary>
        /// The only negative status, so a failure check written as "status &gt; 0" would miss it.
        /// Compare against TEST_NTA_OK instead.
        /// </summary>
        TEST_NTA_PERMISSION_DENIED = -46 // -46 == 0xFFFFFFD2
    }
    
    [Serializable]
    public enum TestNtaRfBandCdmA2K
    {
        /// <summary>
        /// Each value equals its name suffix, and the range 0 to 21 has no gaps.
        /// </summary>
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
        TEST_NTA_RF_BAND_CDMA2K_11 = 11,
        TEST_NTA_RF_BAND_CDMA2K_12 = 12,
        TEST_NTA_RF_BAND_CDMA2K_13 = 13,
        TEST_NTA_RF_BAND_CDMA2K_14 = 14,
        TEST_NTA_RF_BAND_CDMA2K_15 = 15,
        TEST_NTA_RF_BAND_CDMA2K_16 = 16,
        TEST_NTA_RF_BAND_CDMA2K_17 = 17,
        TEST_NTA_RF_BAND_CDMA2K_18 = 18,
        TEST_NTA_RF_BAND_CDMA2K_19 = 19,
        TEST_NTA_RF_BAND_CDMA2K_20 = 20,
        TEST_NTA_RF_BAND_CDMA2K_21 = 21
    }

    [Serializable]
    public enum TestNtaRfBandGsm
    {
        /// <summary>
        /// These values are indices 0 to 3, not the frequencies in the names.
        /// </summary>
        TEST_NTA_RF_BAND_GSM850 = 0,
        TEST_NTA_RF_BAND_GSM900 = 1,
        TEST_NTA_RF_BAND_GSM1800 = 2,
        TEST_NTA_RF_BAND_GSM1900 = 3
    }

    [Serializable]
    public enum TestNtaRfBandLte
    {
        /// <summary>
        /// The value is the LTE band number minus one, for example LTE_17 is 16. Bands 15, 16 and
        /// 22 to 32 are absent, so casting 14 or 21 gives an undefined member, and Enum.IsDefined
        /// returns false for it.
        /// </summary>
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
        TEST_NTA_RF_BAND_LTE_41 = 40,
        TEST_NTA_RF_BAND_LTE_42 = 41,
        TEST_NTA_RF_BAND_LTE_43 = 42,
        TEST_NTA_RF_BAND_LTE_44 = 43
    }
    
    [Serializable]
    public enum TestNtaRfLtetddRadioframe
    {
        /// <summary>
        /// These are fixed, unordered literals. Look them up by value, never by declaration order
        /// or arithmetic between members.
        /// </summary>
        LTETDD_RADIOFRAME_TX0 = 924,
        LTETDD_RADIOFRAME_TX1 = 396,
        LTETDD_RADIOFRAME_TX2 = 132,
        LTETDD_RADIOFRAME_TX3 = 28,
        LTETDD_RADIOFRAME_TX4 = 12,
        LTETDD_RADIOFRAME_TX5 = 4,
        LTETDD_RADIOFRAME_TX6 = 412,
        LTETDD_RADIOFRAME_RX0 = 33,
        LTETDD_RADIOFRAME_RX1 = 561,
        LTETDD_RADIOFRAME_RX2 = 825,
        LTETDD_RADIOFRAME_RX3 = 993,
        LTETDD_RADIOFRAME_RX4 = 1009,
        LTETDD_RADIOFRAME_RX5 = 1017,
        LTETDD_RADIOFRAME_RX6 = 545
    }
    
    [Serializable]
    public enum TestNtaRfTdscdmaTime
    {
        /// <summary>
        /// Slot n maps to bit n (1 &lt;&lt; n), and NONE is 0. Slots combine by OR, for example
        /// TS_0 | TS_2 = 1 | 4 = 5. Because the enum has no [Flags], ToString on 5 prints "5".
        /// </summary>
        TEST_NTA_RF_TDSCDMA_TS_NONE = 0,
        TEST_NTA_RF_TDSCDMA_TS_0 = 1,
        TEST_NTA_RF_TDSCDMA_TS_1 = 2,
        TEST_NTA_RF_TDSCDMA_TS_2 = 0X00000004,
        TEST_NTA_RF_TDSCDMA_TS_3 = 0X00000008,
        TEST_NTA_RF_TDSCDMA_TS_4 = 0X00000010,
        TEST_NTA_RF_TDSCDMA_TS_5 = 0X00000020,
        TEST_NTA_RF_TDSCDMA_TS_6 = 0X00000040
    }
    
    [Serializable]
    public enum TestNtaRfTdscdmaModulation
    {
        TEST_NTA_RF_TDSCDMA_QPSK = 0,
        TEST_NTA_RF_TDSCDMA_8PSK = 1,
        TEST_NTA_RF_TDSCDMA_16QAM = 2,
        TEST_NTA_RF_TDSCDMA_CW = 3
    }
    
    
    [Serializable]
    public enum TestNtaRfBandTdscdma
    {
        TEST_NTA_RF_BAND_TDSCDMA_I = 0,
        TEST_NTA_RF_BAND_TDSCDMA_II = 1,
        TEST_NTA_RF_BAND_TDSCDMA_III = 2,
        TEST_NTA_RF_BAND_TDSCDMA_IV = 3,
        TEST_NTA_RF_BAND_TDSCDMA_V = 4,
        TEST_NTA_RF_BAND_TDSCDMA_VI = 5
    }

    [Serializable]
    public enum TestNtaRfBandWcdma
    {
        /// <summary>
        /// The value is the band numeral minus one. XXV is 24, and XXIII and XXIV have no members.
        /// </summary>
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
        TEST_NTA_RF_BAND_WCDMA_XXV = 24
    }
    
    [Serializable]
    public enum TestNtaRfDataType
    {
        TEST_SEQ_RF_ALL_0 = 0,
        TEST_SEQ_RF_ALL_1 = 1,
        TEST_SEQ_RF_PSEUDO = 2,
        TEST_SEQ_RF_STATIC = 3,
        TEST_SEQ_RF_DUMMY = 4
    }
    
    [Serializable]
    public enum TestNtaRfGsmTime
    {
        /// <summary>
        /// There are eight slots on bits 0 to 7, so a mask selecting all of them is 0xFF (255).
        /// </summary>
        TEST_NTA_RF_GSM_TS_NONE = 0,
        TEST_NTA_RF_GSM_TS_0 = 1,
        TEST_NTA_RF_GSM_TS_1 = 2,
        TEST_NTA_RF_GSM_TS_2 = 0X00000004,
        TEST_NTA_RF_GSM_TS_3 = 0X00000008,
        TEST_NTA_RF_GSM_TS_4 = 0X00000010,
        TEST_NTA_RF_GSM_TS_5 = 0X00000020,
        TEST_NTA_RF_GSM_TS_6 = 0X00000040,
        TEST_NTA_RF_GSM_TS_7 = 0X00000080
    }
    
    
    [Serializable]
    public enum TestNtaRfLte
    {
        TEST_NTA_RF_LTE_QPSK = 0,
        TEST_NTA_RF_LTE_16QAM = 1,
        TEST_NTA_RF_LTE_64QAM = 2
    }
    
    
    
    [Serializable]
    public enum TestNtaRfLteCp
    {
        TEST_NTA_RF_LTE_CP_NORMAL = 0,
        TEST_NTA_RF_LTE_CP_EXTENDED = 1
    }
    
    
    [Serializable]
    public enum TestNtaRfLteSfMask
    {
        /// <summary>
        /// Subframe n is bit n. All ten subframes together make 0x3FF (1023).
        /// </summary>
        TEST_NTA_RF_LTE_SF_NONE = 0,
        TEST_NTA_RF_LTE_SF_0 = 0X00000001,
        TEST_NTA_RF_LTE_SF_1 = 0X00000002,
        TEST_NTA_RF_LTE_SF_2 = 0X00000004,
        TEST_NTA_RF_LTE_SF_3 = 0X00000008,
        TEST_NTA_RF_LTE_SF_4 = 0X00000010,
        TEST_NTA_RF_LTE_SF_5 = 0X00000020,
        TEST_NTA_RF_LTE_SF_6 = 0X00000040,
        TEST_NTA_RF_LTE_SF_7 = 0X00000080,
        TEST_NTA_RF_LTE_SF_8 = 0X00000100,
        TEST_NTA_RF_LTE_SF_9 = 0X00000200
    }
    
    
    [Serializable]
    public enum TestNtaRfBandwidthLte
    {
        /// <summary>
        /// These are indices 0 to 5, not megahertz, so 10M is 3, not 10.
        /// </summary>
        TEST_NTA_RF_LTE_BW_1M4 = 0,
        TEST_NTA_RF_LTE_BW_3M = 1,
        TEST_NTA_RF_LTE_BW_5M = 2,
        TEST_NTA_RF_LTE_BW_10M = 3,
        TEST_NTA_RF_LTE_BW_15M = 4,
        TEST_NTA_RF_LTE_BW_20M = 5
    }
    
    [Serializable]
    public enum TestNtaRfPath
    {
        TEST_NTA_RF_RX = 0,
        TEST_NTA_RF_TX = 1,
        /// <summary>
        /// RX_TX is its own code 2, not RX | TX. That OR gives 0 | 1 = 1, which is TX alone.
        /// </summary>
        TEST_NTA_RF_RX_TX = 2
    }
    
    [Serializable]
    public enum TestNtaRfSignalPath
    {
        /// <summary>
        /// The path index runs from 0 to 3, with MAIN at 0 as the default value.
        /// </summary>
        TEST_NTA_RF_PATH_MAIN = 0,
        TEST_NTA_RF_PATH_DIVERSITY = 1,
        TEST_NTA_RF_PATH_SECOND_MAIN = 2,
        TEST_NTA_RF_PATH_SECOND_DIVERSITY = 3
    }
    
    [Serializable]
    public enum TestNtaRfSystem
    {
        /// <summary>
        /// This selects which band enum applies. For example, band value 0 means GSM850, LTE band 1
        /// or WCDMA band I, depending on the system.
        /// </summary>
        TEST_NTA_RF_GSM = 0,
        TEST_NTA_RF_WCDMA = 1,
        TEST_NTA_RF_TDSCDMA = 2,
        TEST_NTA_RF_LTE = 3,
        TEST_NTA_RF_CDMA2K = 4
    }
    
    [Serializable]
    public enum TestNtaRfSeBer
    {
        NTA_RF_SE_BER_GMSK = 0,
        NTA_RF_SE_BER_8PSK = 1
    }
         
    [Serializable]
    public enum TestNtaRfTriggerMode
    {
        NTA_RF_TRIGGER_MODE_RISING_EDGE = 0,
        NTA_RF_TRIGGER_MODE_FALLING_EDGE = 1
    }
    
    [Serializable]
    public enum TestNtaSelection
    {
        /// <summary>
        /// DEFAULT is 1 and CALIBRATED is 0, so default(TestNtaSelection), which is zero, is
        /// CALIBRATED_VALUES, not DEFAULT_VALUES.
        /// </summary>
        TEST_NTA_RF_DEFAULT_VALUES = 1,
        TEST_NTA_RF_CALIBRATED_VALUES = 0
    }

    [Serializable]
    public enum TestNtaRfMeasure
    {
        /// <summary>
        /// IQ is 0, so an unset measure selects both components.
        /// </summary>
        TEST_NTA_RF_SELECT_IQ = 0,
        TEST_NTA_RF_SELECT_I = 1,
        TEST_NTA_RF_SELECT_Q = 2
    }

    [Serializable]
    public enum TestNtaRfRadioConfigCdmA2K
    {
        /// <summary>
        /// Numbering starts at 1, so default(TestNtaRfRadioConfigCdmA2K), which is zero, is not a
        /// defined member.
        /// </summary>
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC1 = 1,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC2 = 2,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC3 = 3,
        TEST_NTA_RF_RADIO_CONFIG_CDMA2K_RC4 = 4
    }

    [Serializable]
    public enum TestNtaIdentifier
    {
        /// <summary>
        /// Identifiers start at 8. Each inactive/active pair differs only in the lowest bit:
        /// inactive is even and active is odd.
        /// </summary>
        TEST_NTA_ANTENNA_INACTIVE = 8,
        TEST_NTA_ANTENNA_ACTIVE = 9,
        TEST_NTA_RF_COMPENSATIONS_INACTIVE = 10,
        TEST_NTA_RF_COMPENSATIONS_ACTIVE = 11
    }  
}
