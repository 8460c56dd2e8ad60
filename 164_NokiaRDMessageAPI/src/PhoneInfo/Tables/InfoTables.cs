namespace Nokia.RD.MessageAPI.PhoneInfo.Tables
{
    /// <summary>
    /// General status of the PhoneInfo server's answers (the info daemon ping, among others).
    /// </summary>
    [System.Serializable]
    public enum InfoGeneralSym
    {
        [System.ComponentModel.Description("'INFO_OK': Succeed.")]
        INFO_OK = 0,
        [System.ComponentModel.Description("'INFO_FAIL': Fail.")]
        INFO_FAIL = 1,
        [System.ComponentModel.Description("'INFO_NO_NUMBER': Several targets given or problem reading opsa version from compacted OTP FLA area.")]
        INFO_NO_NUMBER = 2,
        [System.ComponentModel.Description("'INFO_NOT_SUPPORTED': Returned if the information block containing the requested information is not defined.")]
        INFO_NOT_SUPPORTED = 3,
    }


    /// <summary>
    /// Components whose information the PhoneInfo server reads (component info and HW list).
    /// </summary>
    [System.Serializable]
    public enum InfoComponentInfoTarget
    {
        //Select source for component information:OTP 1 or version from product file
        INFO_COMPONENT_ID_MAIN_ASIC         = 0x01, /* 1*/
        INFO_COMPONENT_ID_POWER_ASIC        = 0x02, /* 2*/
        INFO_COMPONENT_ID_AUDIO             = 0x03, /* 3*/
        INFO_COMPONENT_ID_RF                = 0x04, /* 4*/
        INFO_COMPONENT_ID_BT                = 0x05, /* 5*/
        INFO_COMPONENT_ID_WLAN              = 0x06, /* 6*/
        INFO_COMPONENT_ID_FM                = 0x07, /* 7*/
        INFO_COMPONENT_ID_GPS               = 0x08, /* 8*/
        INFO_COMPONENT_ID_NFC               = 0x09, /* 9*/
        INFO_COMPONENT_ID_TOUCH             = 0x0A, /*10*/
        INFO_COMPONENT_ID_DISPLAY           = 0x0B, /*11*/
        INFO_COMPONENT_ID_MAIN_CAMERA       = 0x0C, /*12*/
        INFO_COMPONENT_ID_FRONT_CAMERA      = 0x0D, /*13*/
        INFO_COMPONENT_ID_CAMERA_FLASH      = 0x0E, /*14*/
        INFO_COMPONENT_ID_ACCELOMETER       = 0x0F, /*15*/
        INFO_COMPONENT_ID_ALS               = 0x10, /*16*/
        INFO_COMPONENT_ID_BAROMETER         = 0x11, /*17*/
        INFO_COMPONENT_ID_GYROSCOPE         = 0x12, /*18*/
        INFO_COMPONENT_ID_MAGNETOMETER      = 0x13, /*19*/
        INFO_COMPONENT_ID_PROXIMITY         = 0x14, /*20*/
        INFO_COMPONENT_ID_RAM_MEMORY        = 0x15, /*21*/
        INFO_COMPONENT_ID_TV                = 0x16, /*22*/
    }
}
