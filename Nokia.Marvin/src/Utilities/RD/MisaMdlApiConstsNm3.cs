namespace Nokia.Marvin.Utilities.RD.MisaMdlApiConstsNm3
{
    /// <summary>
    /// Message identifiers of the MTC (modem terminal control) resource
    /// (the MTC_*_REQ/RESP/IND values of Nokia.RD.MessageAPI.Mtc.MessageIds).
    /// </summary>
    public enum MtcMsgIds : byte
    {
        /// <summary>MTC_STATE_REQ: sets the operating state.</summary>
        ModeReq = 0x01,

        /// <summary>MTC_STATE_QUERY_REQ: reads the operating state.</summary>
        ReadstateIdReq = 0x02,

        /// <summary>MTC_POWER_OFF_REQ.</summary>
        PowerOffIdReq = 0x03,

        /// <summary>MTC_BOOTUP_STATUS_REQ.</summary>
        BootUpStateIdReq = 0x04,

        /// <summary>MTC_SLEEP_REQ.</summary>
        SleepIdReq = 0x05,

        /// <summary>MTC_MODEM_RESET_REQ.</summary>
        ResetIdReq = 0x06,

        /// <summary>MTC_STATE_RESP: answer to <see cref="ModeReq"/>.</summary>
        ModeResp = 0x64,

        /// <summary>MTC_STATE_INFO_IND: indication of a completed state change.</summary>
        ModeInd = 0xC0,
    }

    /// <summary>
    /// Request message identifiers of the SOS test server resource
    /// (the TS_*_REQ values of Nokia.RD.MessageAPI.SosTest.MessageIds).
    /// </summary>
    public enum REQ_MSG_IDS : byte
    {
        /// <summary>TS_OLD_SENSOR_TEST_REQ: runs a sensor test action such as gyroscope calibration.</summary>
        CalibrateGyroscopeIdReq = 0x6A,

        /// <summary>TS_CONFIG_REQ: resets, reads, writes or restarts the test server configuration.</summary>
        ConfigurationIdReq = 0x92,
    }
}
