namespace Nokia.Marvin.Media
{
    /// <summary>
    /// Identifiers of the GSM sub-blocks of the NTA RF test server (the TS_SB_NTA_GSM_* values of
    /// Nokia.RD.MessageAPI.NtaRfTest.SubblockIdsShared), as written in the first word of a
    /// sub-block.
    /// </summary>
    public enum GsmPdsSubblockId : ushort
    {
        GSM_RX_RSSI_REQ = 0x1003,
        GSM_RX_RSSI_RESP = 0x1004,
        GSM_RX_WAIT_REQ = 0x1005,
        GSM_RX_WAIT_RESP = 0x1006,
    }
}
