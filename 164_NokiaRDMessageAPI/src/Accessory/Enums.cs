/*
 * Declares the Accessory namespace's serializable enums, each member with an explicit integer
 * value: result codes, response statuses, test actions, a test mode flag and message identifiers.
 */
namespace Nokia.RD.MessageAPI.Accessory
{
    #region [ Using Directives ]

    using System;

    #endregion

    [Serializable]
    public enum ResultCode
    {
        OK = 0,
        
        Fail = 1,
    }

    [Serializable]
    public enum ResponseStatus
    {
        /// <summary>
        /// Values 3 and 4 have no member here, so casting either to ResponseStatus gives an unnamed
        /// value that ToString prints as the bare number.
        /// </summary>
        ACC_OK = 0,
        
        ACC_NOT_VALID = 1,
        
        ACC_FAIL = 2,
        
        ACC_HIGH = 5,
        
        ACC_LOW = 6,
    }

    [Serializable]
    public enum Action
    {
        /// <summary>
        /// Action members run without gaps from 0 to 17.
        /// </summary>
        ACC_ENABLE_MICBIAS = 0,
        
        ACC_DISABLE_MICBIAS = 1,
        
        ACC_READ_HOOK_LINE_STATE = 2,
        
        ACC_READ_ACI_LINE_STATE = 3,
        
        ACC_TEST_HOOK_INTERRUPT = 4,

        ACC_READ_AV_PLUG_STATE = 5,
        
        ACC_ENABLE_AV_ECICTRL = 6,
        
        ACC_DISABLE_AV_ECICTRL = 7,
        
        ACC_ENABLE_AV_MICB2 = 8,
        
        ACC_DISABLE_AV_MICB2 = 9,
        
        ACC_ENABLE_AV_TVOUT = 10,
        
        ACC_DISABLE_AV_TVOUT = 11,
        
        ACC_ENABLE_USB = 12,
        
        ACC_DISABLE_USB = 13,
        
        ACC_SIMULATE_PLUG_CONNECT = 14,
        
        ACC_SIMULATE_PLUG_DISCONNECT = 15,
        
        ACC_GROUND_MIC_PIN = 16,
        
        ACC_UNGROUND_MIC_PIN = 17,
    }

    [Serializable]
    public enum TestModeFlag
    {
        ACC_OFF = 0,
        
        ACC_ON = 1,
    }

    [Serializable]
    public enum MessageIds
    {
        /// <summary>
        /// These identifiers are spread out rather than consecutive, and every one fits in a byte.
        /// </summary>
        ACC_TEST_MODE_REQ = 43,
        
        ACC_TEST_REQ = 53,
        
        ACC_TEST_RESP = 54,
        
        ACC_VIBRA_CONTROL_REQ = 103,
        
        ACC_VIBRA_CONTROL_RESP = 104,
    }
}
