using System;

namespace Nokia.RD.MessageAPI.Selftest.Tables
{
    // The selftest ids of the phones' selftest servers, shared by both message API versions
    // (the Chi one in Nokia.Chi's messaging, 254, and the Braretix one, 164).
        [Serializable]
        public enum StSelftestId
        {
            ST_ACCEL_IF_TEST                      = 0x68,
            ST_ADC_IF_TEST                        = 0x0A,
            ST_APE_DAC_CTRL_IF_TEST               = 0x3F,
            ST_BAROMETER_TEST                     = 0x8C,
            ST_BATTERY_ALARM_TEST                 = 0x6F,
            ST_BIF_TEST                           = 0x6E,
            ST_BT_IF_TEST                         = 0x15,
            ST_BTEMP_TEST                         = 0x65,
            ST_CAMERA_FLASH_IF_TEST               = 0xE5,
            ST_CAMERA_FLASH_TEST                  = 0x79,
            ST_CAMERA_FLASH_GSM_TX_POWER_TEST     = 0x70,
            ST_CAMERA_FLASH_STROBE_TEST           = 0xED,
            ST_CAMERA_IF_TEST                     = 0x16,
            ST_CAMERA_NVM_TEST                    = 0x04,
            ST_CAMERA_OIS_TEST                    = 0x8B,
            ST_CAMERA_TORCH_LINE_TEST             = 0x06,
            ST_CURRENT_CONS_TEST                  = 0x02,
            ST_DIGIMIC_TEST                       = 0x75,
            ST_DISPLAY_IF_TEST                    = 0x2B,
            ST_GYROSCOPE_TEST                     = 0xF0,
            ST_HOOKINT_TEST                       = 0x60,
            ST_IHF_AMPLIFIER_TEST                 = 0xD0,
            ST_KEYBOARD_STUCK_TEST                = 0x07,
            ST_MAGNETOMETER_TEST                  = 0xC9,
            ST_NFC_ANTENNA_TEST                   = 0xE7,
            ST_NFC_TEST                           = 0xE6,
            ST_MOBILE_TV_TEST                     = 0x6A,
            ST_OSC_TEMP_TEST                      = 0x88,
            ST_PA_TEMP_TEST                       = 0x33,
            ST_PA2_TEMP_TEST                      = 0x34,
            ST_PROXIMITY_TEST                     = 0x63,
            ST_PWB_TEMP_TEST                      = 0xE4,
            ST_RADIO_TEST                         = 0x2A,
            ST_RGBC_SENSOR_TEST                   = 0x27,
            ST_SEC_CAMERA_IF_TEST                 = 0x25,
            ST_SEC_CAMERA_NVM_TEST                = 0x05,
            ST_SIM_SHORTCUT_TEST                  = 0x0C,
            ST_TOUCH_IF_TEST                      = 0x67,
            ST_TOUCH_TEST                         = 0x40,
            ST_TX_MASK_TEST                       = 0x08,
            ST_VIBRA_CONFIG_TEST                  = 0x18,
            ST_VIBRA_TEST                         = 0x31,
            ST_WLAN_TEST                          = 0x48,
            ST_APE_EM_ASIC_TEST                   = 0x66,
        }
}
