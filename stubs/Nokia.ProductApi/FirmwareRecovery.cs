/*
 * Stand-in for the firmware update's recovery codes of the Product API (PAPI): the user actions
 * that programming asks for and the HRESULTs of a stopped or failed recovery. Only the members
 * that the code calls.
 */
namespace Nokia.ProductApi.Firmware
{
    public enum EnumFirmwareUpdateRecoveryUserActionType
    {
        DEV_CONNECT = 0,
        DEV_DISCONNECT = 1,
        DEV_SWITCH_ON = 2,
        DEV_PRESS_KEYS = 3,
        DEV_SWITCH_ON_FAILED = 4,
        DEV_FLASH_NOW_FAILED = 5,
        DEV_PRESS_KEYS_FAILED = 6,
        DEV_RETRY_FIRST_BOOTROM_PROGRAMMING = 7,
        DEV_RETRY_FLASHING = 8,
        DEV_RETRY_FLASHING_FAILED = 9,
        DEV_RETRY_FIRST_BOOTROM_PROGRAMMING_FAILED = 10,
        DEV_RETRY_OPERATING_SOFTWARE = 11,
        PF1KeyMissing = 12,
        PF1KeyRetry = 13,
        PF3KeyRetry = 14,
        PF1KeyRemove = 15,
        PF3KeyRemove = 16,
        PAPI_CONNECT_COMPROMISED_TYPE1 = 17,
        PAPI_CONNECT_COMPROMISED_TYPE2 = 18,
        PAPI_VASCOV2_FAILED = 19,
        PAPI_VASCOV2_FAILED_ABOVEMAXLIMIT = 20,
        RNDIS_RECOVERY_START = 21,
        RNDIS_RECOVERY_SETUP = 22,
        RNDIS_RECOVERY_CODE_DOWNLOAD = 23,
        DEV_UNKNOWN = 24,
        FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT = 25,
        FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT = 26,
        FUUATYPE_USBPORT_SEARCH_TIMEOUT = 27,
        FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP = 28,
        FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE = 29,
        FUUATYPE_FLASHING_ERROR_ABORT_PROCESS = 30,
        FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER = 31,
        FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP = 32,
        FUUATYPE_PHINFO_DIFF_PHASING_PORTS = 33,
        FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET = 34,
        FUUATYPE_RECONNECT_SETMODE_TIMEOUT = 35,
        FUUATYPE_RECONNECT_SETMODE_FAILED = 36,
        EnumFirmwareUpdateRecoveryUserActionTypeOkCancel = 37,
    }

    /// <summary>HRESULTs of the firmware update (the ErrorCode of its COMException).</summary>
    public enum EnumFirmwareUpdateRecoveryStatus
    {
        FR_USER_ABORT = unchecked((int)0x8401F138),
        FR_UNRECOVERABLE = unchecked((int)0x8401F142),
    }
}
