/*
 * Holds the vibra request fields in the order AccVibraControlReq writes them, along with named
 * byte values for the priority table and action fields.
 */
using System;

namespace Nokia.Braretix.Product.Accessory
{
    public struct st_acc_vibra_control_req_data
    {
        public byte PriorityTable, Intensity, Action;
        public ushort Duration;
    }
    
    /// <summary>
    /// Each value is a single distinct bit from 0x1 to 0x80, so every value fits in the one-byte
    /// PriorityTable field.
    /// </summary>
    public enum AccPriorityTable
    {
        ACC_GAME_1 = 0x1,
        ACC_GAME_2 = 0x2,
        ACC_RINGTONE_1 = 0x4,
        ACC_RINGTONE_2 = 0x8,
        ACC_ALERT_1 = 0x10,
        ACC_ALERT_2 = 0x20,
        ACC_HIGHPR_1 = 0x40,
        ACC_HIGHPR_2 = 0x80
    }

    public enum VibraAction
    {
        ACC_VIBRA_ALLOC_ON = 0x3,
        ACC_FREE = 0x4,
        ACC_LRA_DURATION = 0x10
    }
}
