/*
 * Numeric codes for a modem test interface: radio band identifiers for each technology, the RF
 * mode, the modem number, call states, call-test commands and call-test status results. Many
 * members take their value from the member before them, and others are assigned explicitly.
 * Inserting or reordering members can therefore change the numbers of later members. Casting an
 * integer that no member names still gives a value of the enum type, but Enum.IsDefined reports
 * false for it.
 */
namespace Nokia.RD.MessageAPI.SosTest.Tables
{
    using System;
	
    #region TestModemRfBandCdmA2K
    [Serializable]
    public enum TestModemRfBandCdmA2K
    {
        /// <summary>
        /// Members _0 to _10 take the values 0 to 10. Numbering restarts at 17 with _11, so _12 is
        /// 18 and so on up to _19 at 25. Then _20 is 32 and _21 is 33. No member has a value from
        /// 11 to 16 or from 26 to 31.
        /// </summary>
        TEST_MODEM_RF_BAND_CDMA2K_0,
        TEST_MODEM_RF_BAND_CDMA2K_1,
        TEST_MODEM_RF_BAND_CDMA2K_2,
        TEST_MODEM_RF_BAND_CDMA2K_3,
        TEST_MODEM_RF_BAND_CDMA2K_4,
        TEST_MODEM_RF_BAND_CDMA2K_5,
        TEST_MODEM_RF_BAND_CDMA2K_6,
        TEST_MODEM_RF_BAND_CDMA2K_7,
        TEST_MODEM_RF_BAND_CDMA2K_8,
        TEST_MODEM_RF_BAND_CDMA2K_9,
        TEST_MODEM_RF_BAND_CDMA2K_10,
        TEST_MODEM_RF_BAND_CDMA2K_11 = 17,
        TEST_MODEM_RF_BAND_CDMA2K_12,
        TEST_MODEM_RF_BAND_CDMA2K_13,
        TEST_MODEM_RF_BAND_CDMA2K_14,
        TEST_MODEM_RF_BAND_CDMA2K_15,
        TEST_MODEM_RF_BAND_CDMA2K_16,
        TEST_MODEM_RF_BAND_CDMA2K_17,
        TEST_MODEM_RF_BAND_CDMA2K_18,
        TEST_MODEM_RF_BAND_CDMA2K_19,
        TEST_MODEM_RF_BAND_CDMA2K_20 = 32,
        TEST_MODEM_RF_BAND_CDMA2K_21,
        TEST_MODEM_RF_BAND_CDMA2K_UNDEFINED = 255
    } 
    #endregion
    
    #region TestModemRfBandGsm
    [Serializable]
    public enum TestModemRfBandGsm
    {
        TEST_MODEM_RF_BAND_GSM850,
        TEST_MODEM_RF_BAND_GSM900,
        TEST_MODEM_RF_BAND_GSM1800,
        TEST_MODEM_RF_BAND_GSM1900,
        /// <summary>
        /// Every band enum uses 255 as its undefined member, and 255 is above every named value.
        /// </summary>
        TEST_MODEM_RF_BAND_GSM_UNDEFINED = 255
    } 
    #endregion
    
    #region TestModemRfBandLte
    [Serializable]
    public enum TestModemRfBandLte
    {
        /// <summary>
        /// Each LTE member's value is its band number minus one. For example, LTE_1 is 0, LTE_17 is
        /// 16 and LTE_40 is 39. No member has the value 14, 15 or any value from 21 to 31.
        /// </summary>
        TEST_MODEM_RF_BAND_LTE_1,
        TEST_MODEM_RF_BAND_LTE_2,
        TEST_MODEM_RF_BAND_LTE_3,
        TEST_MODEM_RF_BAND_LTE_4,
        TEST_MODEM_RF_BAND_LTE_5,
        TEST_MODEM_RF_BAND_LTE_6,
        TEST_MODEM_RF_BAND_LTE_7,
        TEST_MODEM_RF_BAND_LTE_8,
        TEST_MODEM_RF_BAND_LTE_9,
        TEST_MODEM_RF_BAND_LTE_10,
        TEST_MODEM_RF_BAND_LTE_11,
        TEST_MODEM_RF_BAND_LTE_12,
        TEST_MODEM_RF_BAND_LTE_13,
        TEST_MODEM_RF_BAND_LTE_14,
        TEST_MODEM_RF_BAND_LTE_17 = 16,
        TEST_MODEM_RF_BAND_LTE_18,
        TEST_MODEM_RF_BAND_LTE_19,
        TEST_MODEM_RF_BAND_LTE_20,
        TEST_MODEM_RF_BAND_LTE_21,
        TEST_MODEM_RF_BAND_LTE_33 = 32,
        TEST_MODEM_RF_BAND_LTE_34,
        TEST_MODEM_RF_BAND_LTE_35,
        TEST_MODEM_RF_BAND_LTE_36,
        TEST_MODEM_RF_BAND_LTE_37,
        TEST_MODEM_RF_BAND_LTE_38,
        TEST_MODEM_RF_BAND_LTE_39,
        TEST_MODEM_RF_BAND_LTE_40,
        TEST_MODEM_RF_BAND_LTE_UNDEFINED = 255
    } 
    #endregion
    
    #region TestModemRfBandTdscdma
    [Serializable]
    public enum TestModemRfBandTdscdma
    {
        TEST_MODEM_RF_BAND_TDSCDMA_I,
        TEST_MODEM_RF_BAND_TDSCDMA_II,
        TEST_MODEM_RF_BAND_TDSCDMA_III,
        TEST_MODEM_RF_BAND_TDSCDMA_IV,
        TEST_MODEM_RF_BAND_TDSCDMA_V,
        TEST_MODEM_RF_BAND_TDSCDMA_VI,
        TEST_MODEM_RF_BAND_TDSCDMA_UNDEFINED = 255
    } 
    #endregion
    
    #region TestModemRfBandWcdma
    [Serializable]
    public enum TestModemRfBandWcdma
    {
        TEST_MODEM_RF_BAND_WCDMA_I,
        TEST_MODEM_RF_BAND_WCDMA_II,
        TEST_MODEM_RF_BAND_WCDMA_III,
        TEST_MODEM_RF_BAND_WCDMA_IV,
        TEST_MODEM_RF_BAND_WCDMA_V,
        TEST_MODEM_RF_BAND_WCDMA_VI,
        TEST_MODEM_RF_BAND_WCDMA_VII,
        TEST_MODEM_RF_BAND_WCDMA_VIII,
        TEST_MODEM_RF_BAND_WCDMA_IX,
        TEST_MODEM_RF_BAND_WCDMA_X,
        TEST_MODEM_RF_BAND_WCDMA_XI,
        TEST_MODEM_RF_BAND_WCDMA_XII,
        TEST_MODEM_RF_BAND_WCDMA_XIII,
        TEST_MODEM_RF_BAND_WCDMA_XIV,
        TEST_MODEM_RF_BAND_WCDMA_XV,
        TEST_MODEM_RF_BAND_WCDMA_XVI,
        TEST_MODEM_RF_BAND_WCDMA_XVII,
        TEST_MODEM_RF_BAND_WCDMA_XVIII,
        TEST_MODEM_RF_BAND_WCDMA_XIX,
        TEST_MODEM_RF_BAND_WCDMA_XX,
        TEST_MODEM_RF_BAND_WCDMA_XXI,
        TEST_MODEM_RF_BAND_WCDMA_XXII,
        TEST_MODEM_RF_BAND_WCDMA_XXV = 24,
        TEST_MODEM_RF_BAND_WCDMA_UNDEFINED = 255
    } 
    #endregion

    #region TsCallState
    [Serializable]
    public enum TsCallState
    {
        TEST_CALL_UNKNOWN = 0,
        TEST_CALL_INACTIVE = 1,
        TEST_CALL_INCOMING = 2,
        TEST_CALL_CONNECTING = 3,
        TEST_CALL_ACTIVE = 4
    } 
    #endregion
	
    #region TsCallTestCommand
    [Serializable]
    public enum TsCallTestCommand
    {
        /// <summary>
        /// Command codes are 16, 17, 19 and 20, so 18 has no member. The default value 0 also
        /// matches no command.
        /// </summary>
        TEST_CALL_AUTOANSWER_ON = 16,
        TEST_CALL_AUTOANSWER_OFF = 17,
        TEST_CALL_GET_NETWORK_STATE = 19,
        TEST_CALL_GET_CALL_STATE = 20
    } 
    #endregion

    #region TsCallTestStatus
    [Serializable]
    public enum TsCallTestStatus
    {
        /// <summary>
        /// TEST_OK is 0 because it is the first member. All the other members are set explicitly
        /// and are not in numeric order, so their position tells nothing about their value.
        /// </summary>
        TEST_OK,
        TEST_INVALID_MODE = 83,
        TEST_NOT_SUPPORTED = 94,
        TEST_ALREADY_STARTED = 99,
        TEST_NO_ACCESS = 25,
        TEST_FAIL = 64
    } 
    #endregion
    
    #region TsModemId
    [Serializable]
    public enum TsModemId
    {
        /// <summary>
        /// No member is 0, so default(TsModemId) and unassigned fields of this type hold a value
        /// that matches no name.
        /// </summary>
        TEST_CALL_MODEM_1 = 1,
        TEST_CALL_MODEM_2 = 2
    } 
    #endregion
    
    #region TsModemRfMode
    [Serializable]
    public enum TsModemRfMode
    {
        /// <summary>
        /// No member is 0 here either, so the default value is not a named mode.
        /// </summary>
        TEST_MODEM_RF_GSM = 1,
        TEST_MODEM_RF_WCDMA = 2,
        TEST_MODEM_RF_TDSCDMA = 3,
        TEST_MODEM_RF_LTE = 4,
        TEST_MODEM_RF_CDMA2K = 5
    } 
    #endregion
}
