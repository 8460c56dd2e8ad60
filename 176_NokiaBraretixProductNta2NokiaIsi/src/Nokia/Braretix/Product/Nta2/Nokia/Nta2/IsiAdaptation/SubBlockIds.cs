/*
 * Sub block ids of the NTA RF test server under the names that the CDMA2000 and LTE TDD
 * conversions use; the values are those of the server's shared sub block id table, for the block
 * that each name's conversion builds or reads (the TX "set DAC" names are the align conversion's,
 * the "set data" names the DAC conversion's).
 */
using Nokia.RD.MessageAPI.NtaRfTest;

namespace Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation
{
    /// <summary>
    /// Sub block ids of the CDMA2000 conversions.
    /// </summary>
    public enum SubBlockIdentifier
    {
        CDMA2K_RX_AGL_REQ_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_ALIGN_REQ,
        CDMA2K_RX_AGL_RESP_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_ALIGN_RESP,
        CDMA2K_RX_SYNC_REQ_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_SYNC_REQ,
        CDMA2K_RX_SYNC_RESP_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_RX_SYNC_RESP,
        CDMA2K_TX_SET_DAC_REQ_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_ALIGN_REQ,
        CDMA2K_TX_SET_DAC_RESP_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_ALIGN_RESP,
        CDMA2K_TX_SET_DATA_REQ_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_DAC_REQ,
        CDMA2K_TX_SET_DATA_RESP_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_DAC_RESP,
        CDMA2K_TX_SET_PUT_DBM_REQ_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_DBM_REQ,
        CDMA2K_TX_SET_PUT_DBM_RESP_ID = SubblockIdsShared.TS_SB_NTA_CDMA2K_TX_DBM_RESP,
    }

    /// <summary>
    /// Sub block ids of the LTE TDD conversions.
    /// </summary>
    public enum IsiProtocolDefinitions
    {
        LTETDD_RX_RSSI_REQ = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_RSSI_REQ,
        LTETDD_RX_RSSI_RESP = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_RSSI_RESP,
        LTETDD_RX_WAIT_REQ = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_WAIT_REQ,
        LTETDD_RX_WAIT_RESP = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_WAIT_RESP,
        LTETDD_RX_IQ_REQ = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_IQ_REQ,
        LTETDD_RX_IQ_RESP = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_IQ_RESP,
        LTETDD_RX_ALIGN_RESP = SubblockIdsShared.TS_SB_NTA_LTETDD_RX_ALIGN_RESP,
        LTETDD_TX_DAC_REQ = SubblockIdsShared.TS_SB_NTA_LTETDD_TX_DAC_REQ,
    }
}
