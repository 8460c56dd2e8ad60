/*
 * Defines the byte values of the MTC message ids. The nested Tables namespace holds the enum
 * constants for the status, state, action and bootup fields. They are plain constants with no
 * behaviour. Several enums reuse the same names and values, such as MTC_OK, MTC_READY and
 * MTC_LOCAL, so code must cast through the specific enum it means.
 */
using System;

namespace Nokia.RD.MessageAPI.Mtc
{
  /// <summary>
  /// MTCIsiConstants.h
  /// </summary>
  [Serializable]
  public enum MessageIds
  {
    //
    // Message Ids
    //
    MTC_POWER_OFF_REQ  = 0x03,
    /// <summary>
    /// Every response id here is its request id plus 0x63. For example, MTC_POWER_OFF_REQ 0x03
    /// pairs with MTC_POWER_OFF_RESP 0x66, and MTC_STRESS_REQ 0x07 pairs with MTC_STRESS_RESP 0x6A.
    /// </summary>
    MTC_POWER_OFF_RESP = 0x66,
    MTC_STATE_REQ = 0x01,
    MTC_STATE_RESP = 0x64,
    MTC_STATE_INFO_IND = 0xC0,
    MTC_STATE_QUERY_REQ = 0x02,
    MTC_STATE_QUERY_RESP = 0x65,
    MTC_SLEEP_REQ = 0x05,
    MTC_SLEEP_RESP = 0x68,
    MTC_BOOTUP_STATUS_REQ = 0x04,
    MTC_BOOTUP_STATUS_RESP = 0x67,
    MTC_MODEM_RESET_REQ = 0x06,
    MTC_MODEM_RESET_RESP = 0x69,
    MTC_STRESS_REQ = 0x07,
    MTC_STRESS_RESP = 0x6A,

    //
    // Message template for the Local protocol
    //
    COMMON_MESSAGE = 0xF0,
  }

  namespace Tables
  {
    /// <summary>
    /// Comm* - constants
    /// </summary>
    [Serializable]
    public enum CommIsaEntityNotReachableStatus
    {
      COMM_ISA_ENTITY_NOT_AVAILABLE = 0x00,
      COMM_ISA_ENTITY_NOT_EXISTING  = 0x01,
    }

    [Serializable]
    public enum CommStringType
    {
      COMM_STRING_ASCII  = 0x00,
      COMM_STRING_UNICODE = 0x01,
    }

    /// <summary>
    /// Mtc* - constants
    /// </summary>
    [Serializable]
    public enum MtcAction
    {
      MTC_READY                   = 0x04,
    }

    [Serializable]
    public enum MtcBootupIdentifier
    {
      /// <summary>
      /// Each member is a single distinct bit of a 16-bit value, so members can be OR-ed into a
      /// mask; RF | BT gives 0x0005. The enum has no Flags attribute, so ToString shows a combined
      /// value as a plain number.
      /// </summary>
      RF     = 0x0001,
      WLAN   = 0x0002,
      BT     = 0x0004,
      FM     = 0x0008,
      GPS    = 0x0010,
      Res6   = 0x0020,
      Res7   = 0x0040,
      Res8   = 0x0080,
      Res9   = 0x0100,
      Res10  = 0x0200,
      Res11  = 0x0400,
      Res12  = 0x0800,
      Res13  = 0x1000,
      Res14  = 0x2000,
      Res15  = 0x4000,
      Res16  = 0x8000,
    }

    [Serializable]
    public enum MtcIndAction
    {
      MTC_READY = 0x04,
    }

    [Serializable]
    public enum MtcIndStateConstants
    {
      /// <summary>
      /// These values match the members of the same names in MtcStateConstants.
      /// </summary>
      MTC_LOCAL    = 0x05,     // run locally
      MTC_TEST     = 0x04,     // protocol test server
      MTC_RF_INACTIVE = 0x0A,  // same as locally
    }

    [Serializable]
    public enum MtcInfoOkFail
    {
      MTC_OK   = 0x00,
      MTC_FAIL = 0x01,
    }

    [Serializable]
    public enum MtcPowerOffInfo
    {
      MTC_NORMAL_POWER_OFF = 0x00,
    }

    [Serializable]
    public enum MtcSleepRespStatus
    {
      MTC_OK          = 0x00,
      MTC_NOT_ALLOWED = 0x02,
    }

    [Serializable]
    public enum MtcStateConstants
    {
      MTC_POWER_OFF           = 0x00,     // device is off
      MTC_TEST                = 0x04,     // protocol test server
      MTC_LOCAL               = 0x05,     // run locally
      MTC_TEST_SERVER_SHUTDOWN = 0x06,    // protocol test server being shutdown
      MTC_RF_INACTIVE         = 0x0A,     // same as locally
    }

    [Serializable]
    public enum MtcStateRespStatus
    {
      /// <summary>
      /// This enum has the same names and values as MtcStatusInfo.
      /// </summary>
      MTC_OK                  = 0x00,
      MTC_FAIL                = 0x01,
      MTC_NOT_ALLOWED         = 0x02,
      MTC_STATE_TRANSITION_GOING_ON = 0x05,
      MTC_ALREADY_ACTIVE      = 0x06,
    }

    [Serializable]
    public enum MtcStatusInfo
    {
      MTC_OK = 0x00,
      MTC_FAIL = 0x01,
      MTC_NOT_ALLOWED = 0x02,   // state request in protocol test mode
      MTC_STATE_TRANSITION_GOING_ON = 0x05,
      MTC_ALREADY_ACTIVE = 0x06,
    }

    [Serializable]
    public enum MtcStressCmd
    {
      MTC_STRESS_STOP         = 0x00,
      MTC_STRESS_START        = 0x01,
    }
  }
}
