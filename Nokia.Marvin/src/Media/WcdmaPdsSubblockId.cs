namespace Nokia.Marvin.Media
{
    /// <summary>
    /// Identifiers of the WCDMA sub-blocks of the NTA RF test server (the TS_SB_NTA_WCDMA_* values
    /// of Nokia.RD.MessageAPI.NtaRfTest.SubblockIdsShared), as written in the first word of a
    /// sub-block.
    /// </summary>
    public enum WcdmaPdsSubblockId : ushort
    {
        WCDMA_RX_RSSI_REQ = 0x100d,
        WCDMA_RX_RSSI_RESP = 0x100e,
        WCDMA_TX_DBM_RESP = 0x1014,
        WCDMA_TX_DAC_REQ = 0x1015,
        WCDMA_TX_DAC_RESP = 0x1016,
        WCDMA_TX_ALIGN_REQ = 0x1043,
        WCDMA_TX_ALIGN_RESP = 0x1044,
    }
}
