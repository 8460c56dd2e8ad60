/*
 * Declares the numeric identifiers of a test-server message service. It covers hardware tests such
 * as keypad, display, camera, sensors, radio, energy management, audio and file transfer, with
 * message ids, sub-block ids and per-test value tables. Everything is a plain int-backed enum: a
 * raw number becomes one of these types by a cast and is then compared against the members.
 * Message and sub-block ids are grouped by test rather than sorted, and the sub-block ids range
 * well past one byte, so position in the list says nothing about numeric order or gaps. The
 * common-message types repeat those of the phone-info and selftest files with equal numbers.
 */
using System;
using System.ComponentModel;
using Nokia.RD.MessageAPI.PhoneInfo.Tables;


namespace Nokia.RD.MessageAPI.SosTest
{
    [Serializable]
    public enum MessageIds
    {
        /// <summary>
        /// In every pair the response id equals the request id plus one (0x4A/0x4B, 0x13/0x14,
        /// 130/131), whether the request is odd or even. Adding a test means choosing two
        /// consecutive numbers that are still free.
        /// </summary>
        TS_MEMORY_CARD_IF_TEST_REQ   = 0x4A,
        TS_MEMORY_CARD_IF_TEST_RESP  = 0x4B,

        TS_HCI_COMMAND_REQ           = 0x30,
        TS_HCI_COMMAND_RESP          = 0x31,

        TS_SWITCH_STATE_GET_REQ     = 0x44,
        TS_SWITCH_STATE_GET_RESP    = 0x45,

        TS_CAMERA_TEST_REQ           = 0x13,
        TS_CAMERA_TEST_RESP          = 0x14,

        /// <summary>
        /// Declared values are not sorted: 0x00 appears after 0x4A and 0x13, so scan the whole enum
        /// before picking a new number.
        /// </summary>
        TS_KEYPAD_TEST_REQ           = 0x00,
        TS_KEYPAD_TEST_RESP          = 0x01,

        TS_DISPLAY_TEST_REQ          = 0x02,
        TS_DISPLAY_TEST_RESP         = 0x03,

        TS_TOUCHPAD_TEST_CTRL_REQ    = 0x09,
        TS_TOUCHPAD_TEST_CTRL_RESP   = 0x0A,

        TS_PROXY_TEST_REQ            = 0x0B,
        TS_PROXY_TEST_RESP           = 0x0C,

        TS_VALUE_READ_REQ            = 0x4E,
        TS_VALUE_READ_RESP           = 0x4F,

        TS_LIGHT_CONTROL_REQ         = 0x64,
        TS_LIGHT_CONTROL_RESP        = 0x65,

        TS_LIGHT_CONF_READ_REQ       = 0x66,
        TS_LIGHT_CONF_READ_RESP      = 0x67,

        TS_NFC_TEST_REQ              = 0x70,
        TS_NFC_TEST_RESP             = 0x71,

        TS_GPS_TEST_REQ           = 0x6C,
        TS_GPS_TEST_RESP          = 0x6D,

        TS_EM_CONTROL_WRITE_REQ      = 0x80,
        TS_EM_CONTROL_WRITE_RESP     = 0x81,

        TS_EM_CONTROL_READ_REQ       = 0x88,
        TS_EM_CONTROL_READ_RESP      = 0x89,

        TS_SIM_TEST_RUN_REQ           = 0x86,
        TS_SIM_TEST_RUN_RESP          = 0x87,

        TS_VIBRA_CONTROL_REQ       = 0x8A,
        TS_VIBRA_CONTROL_RESP     = 0x8B,

        TS_OLD_SENSOR_TEST_REQ           = 0x6A,
        TS_OLD_SENSOR_TEST_RESP          = 0x6B,

        TS_TRACE_LOG_REQ               = 0x90,
        TS_TRACE_LOG_RESP              = 0x91,

        TS_AUDIO_TEST_RUN_REQ        = 0x84,
        TS_AUDIO_TEST_RUN_RESP       = 0x85,

        TS_CONFIG_REQ                = 0x92,
        TS_CONFIG_RESP               = 0x93,

        TS_SENSOR_TEST_REQ                                          = 0x20,
        TS_SENSOR_TEST_RESP                                         = 0x21,

        TS_DISPLAY_COLOR_CALIBRATION_REQ                            = 0x04,
        TS_DISPLAY_COLOR_CALIBRATION_RESP                           = 0x05,

        TS_WLAN_TEST_REQ                                            = 0x22,
        TS_WLAN_TEST_RESP                                           = 0x23,

        TS_FM_TEST_REQ                                              = 0x26,
        TS_FM_TEST_RESP                                             = 0x27,

        TS_BT_TEST_REQ                                              = 0x24,
        TS_BT_TEST_RESP                                             = 0x25,

        TS_MOBILE_TV_TEST_REQ                                       = 0x06,
        TS_MOBILE_TV_TEST_RESP                                      = 0x07,

        TS_FILE_REQ                                                 = 0x94,
        TS_FILE_RESP                                                = 0x95,

        /// <summary>
        /// 240 equals 0xF0 and matches Tables.Constants.COMMON_MESSAGE. 130/131 are decimal for
        /// 0x82/0x83, which lie between the ids 0x80/0x81 and 0x84/0x85.
        /// </summary>
        COMMON_MESSAGE = 240,

        TS_NTA_SEQ_CONTROL_REQ = 130,
        TS_NTA_SEQ_CONTROL_RESP = 131,
    }

    [Serializable]
    public enum SubblockIds
    {
        /// <summary>
        /// Sub-block ids mix one-byte values with larger ones such as 0xA06 (2566) and 0x280 (640),
        /// so holding them takes more than a byte.
        /// </summary>
        TS_SB_HCI_COMMAND                                   = 0x18,
        TS_SB_HCI_EVENT                                     = 0x19,


        TS_SB_CAMERAFLASH                                   = 0xF7,
        /// <summary>
        /// Camera sub-blocks are spread across the range, from 0x0D to 0xFA, and TS_SB_FILE_DATA at
        /// 0x04 is declared among them.
        /// </summary>
        TS_SB_CAMERA_TEST_RESULT_BAYER                      = 0x13,
        TS_SB_CAMERA_TEST_RESULT_BAYER_HOT_PIXEL            = 0xD6,
        TS_SB_CAMERA_TEST_RESULT_BAYER_ND_SHUTTER           = 0x24,
        TS_SB_CAMERA_TEST_RESULT_BAYER_AF_BRIGHTNESS        = 0x25,
        TS_SB_CAMERA_TEST_RESULT_BAYER_IRIS                 = 0x26,
        TS_SB_CAMERA_TEST_RESULT_BAYER_BLEMISH              = 0x28,
        TS_SB_CAMERA_TEST_PICTURE_FORMAT                    = 0xD7,
        TS_SB_CAMERA_TEST_PICTURE_FRAMES                    = 0xD8,
        TS_SB_CAMERA_TEST_RESULT                            = 0x0D,
        TS_SB_FILE_DATA                                     = 0x04,

        TS_SB_CAMERA                                        = 0xFA,
        TS_SB_CAMERA_TEST_CONFIG                            = 0x67,

        TS_SB_KEYPAD_TEST_RESULTS = 0x01,

        TS_SB_TOUCHPAD_TEST_RESULT_INFO = 0xF4,

        TS_SB_TOUCHPAD_INFO = 0x86,
        /// <summary>
        /// TS_SB_STRING32 (0x88) and TS_SB_STRING (0xE0) are distinct ids. TS_SB_TOUCHPAD_FW_INFO
        /// (0x87) is declared after TS_SB_STRING32 even though it is numerically lower.
        /// </summary>
        TS_SB_STRING32 = 0x88,
        TS_SB_TOUCHPAD_FW_INFO = 0x87,

        /// <summary>
        /// TS_SB_PROXY_TEST_RESULT (0xF5) sits next to the touchpad result id 0xF4, far from the
        /// proximity sensor sub-blocks at 0x37–0x3D.
        /// </summary>
        TS_SB_PROXY_TEST_RESULT = 0xF5,

        TS_SB_DEVICE_STATE                 = 0x82,
        TS_SB_LIGHT_CONF                  = 0x69,

        TS_SB_DETAILS                        = 0x71,
        TS_SB_DATA                           = 0x72,

        /// <summary>
        /// The NFC antenna pair 0x20/0x21 uses numbers that MessageIds gives to the sensor test.
        /// Sub-block ids and message ids are separate enums, so equal numbers do not clash.
        /// </summary>
        TS_SB_NFC_ANTENNA_TEST               = 0x20,
        TS_SB_NFC_ANTENNA_TEST_DATA          = 0x21,

        TS_SB_GPS_TEST_SIGNAL  = 0xA06,
        TS_SB_GPS_SIGNAL_CNO   = 0xA07,

        TS_SB_EM_CONTROL           = 0x98,
        /// <summary>
        /// Energy-management sub-blocks use 0x98 and 0xA1–0xAC, and 0xA4 has no member.
        /// </summary>
        TS_SB_EM_CONTROL_BATTERY_READ_DATA = 0xA1,
        TS_SB_EM_CONTROL_WLC_SLEEVE        = 0xA2,
        TS_SB_EM_CONTROL_WLC_SLEEVE_DATA   = 0xA3,
        TS_SB_EM_CONTROL_BOOST_TEST_DATA   = 0xA5,
        TS_SB_EM_BACKUP_BATTERY_CHARGE_TEST = 0xAB,               //171
        TS_SB_EM_BACKUP_BATTERY_CHARGE_TEST_DATA = 0xAC,          //172
        TS_SB_EM_CONTROL_ADC_READ      = 0xA6,
        TS_SB_EM_CONTROL_TRIGGER_ADC_READ = 0xA7,
        TS_SB_EM_CONTROL_ADC_READ_DATA = 0xA8,
        TS_SB_EM_WLC_TYPE_DATA = 0xA9,
        TS_SB_EM_THERMAL_ZONE_DATA = 0xAA,

        TS_SB_SIM_STATUS                     = 0x85,

        TS_SB_SENSOR_GYROSCOPE_CALIBRATE_RESULTS             = 0x70,     //Sensor calibration results

        TS_SB_STRING = 0xE0,

        TS_SB_AUDIO_PLAYBACK = 0x80,
        TS_SB_AUDIO_RECORD = 0x81,
        TS_SB_AUDIO_TONE = 0x89,

        /// <summary>
        /// The sensor sub-blocks fill 0x30–0x44 without gaps but are declared grouped by sensor, so
        /// accelerometer 0x3E and barometer 0x3F are listed after gyroscope 0x40–0x41.
        /// </summary>
        TS_SB_SENSOR_ALS_IRRADIANCE_CALIBRATION                   = 0x30,
        TS_SB_SENSOR_ALS_IRRADIANCE_CALIBRATION_DATA              = 0x31,
        TS_SB_SENSOR_ALS_IRRADIANCE_ADVANCED_CALIBRATION          = 0x32,
        TS_SB_SENSOR_ALS_IRRADIANCE_ADVANCED_CALIBRATION_DATA     = 0x33,
        TS_SB_SENSOR_ALS_HW_CALIBRATION                           = 0x34,
        TS_SB_SENSOR_ALS_HW_CALIBRATION_DATA                      = 0x35,
        TS_SB_SENSOR_ALS_DATA                                     = 0x36,

        TS_SB_SENSOR_GYROSCOPE_DATA                               = 0x40,
        TS_SB_SENSOR_GYROSCOPE_CALIBRATION_DATA                   = 0x41,
        TS_SB_SENSOR_ACCELEROMETER_DATA                           = 0x3E,
        TS_SB_SENSOR_BAROMETER_DATA                               = 0x3F,
        TS_SB_SENSOR_MAGNETOMETER_DATA                            = 0x42,

        TS_SB_SENSOR_PROXIMITY_CROSSTALK_CALIBRATION              = 0x37,
        TS_SB_SENSOR_PROXIMITY_CROSSTALK_CALIBRATION_DATA         = 0x3A,
        TS_SB_SENSOR_PROXIMITY_REFLECTOR_BASED_CALIBRATION        = 0x38,
        TS_SB_SENSOR_PROXIMITY_REFLECTOR_BASED_CALIBRATION_DATA   = 0x3B,
        TS_SB_SENSOR_PROXIMITY_OFFSET_CALIBRATION                 = 0x39,
        TS_SB_SENSOR_PROXIMITY_OFFSET_CALIBRATION_DATA            = 0x3C,
        TS_SB_SENSOR_PROXIMITY_DATA                               = 0x3D,

        TS_SB_SENSOR_RGB_CALIBRATION                              = 0x43,
        TS_SB_SENSOR_RGB_CALIBRATION_DATA                         = 0x44,

        /// <summary>
        /// Display color calibration uses 0x06–0x0B, with MODE (0x08) declared after 0x0A.
        /// </summary>
        TS_SB_DISPLAY_COLOR_CALIBRATION_FIGURE                    = 0x06,
        TS_SB_DISPLAY_COLOR_CALIBRATION_DATA                      = 0x07,
        TS_SB_DISPLAY_COLOR_CALIBRATION_TARGETS                   = 0x09,
        TS_SB_DISPLAY_COLOR_CALIBRATION_WHITE_POINT               = 0x0A,
        TS_SB_DISPLAY_COLOR_CALIBRATION_MODE                      = 0x08,
        TS_SB_DISPLAY_WHITE_BALANCE_DATA                          = 0x0B,

        /// <summary>
        /// These literals are hexadecimal: 0xA10 (2576) is seven above 0xA09 (2569), so 0xA0A–0xA0F
        /// are unused here. 0xA1A–0xA1F continue on into the FM, BT and mobile-TV entries.
        /// </summary>
        TS_SB_WLAN_TEST_RX_PARAMETERS                             = 0xA08,
        TS_SB_WLAN_RSSI                                           = 0xA09,
        TS_SB_WLAN_TEST_TX_PARAMETERS                             = 0xA10,
        TS_SB_WLAN_TX_POWER                                       = 0xA1A,

        /// <summary>
        /// FM uses 0xA1B–0xA1C, BT 0xA1D and mobile TV 0xA1E–0xA1F, continuing directly from
        /// TS_SB_WLAN_TX_POWER at 0xA1A.
        /// </summary>
        TS_SB_FM_TEST_RSSI                                 = 0xA1B,
        TS_SB_FM_RSSI                                      = 0xA1C,
        
        TS_SB_BT_TEST_TX                                   = 0xA1D,

        TS_SB_MOBILE_TV_TEST_SIGNAL                        = 0xA1E,
        TS_SB_MOBILE_TV_SIGNAL_MEASUREMENT                 = 0xA1F,

        /// <summary>
        /// 0x73 follows TS_SB_DETAILS (0x71) and TS_SB_DATA (0x72).
        /// </summary>
        TS_SB_FULLNAME                                  = 0x73,

        /// <summary>
        /// NTA sub-blocks pair request and response as even/odd neighbours in 0x280–0x287.
        /// TS_SB_NTA_INFO takes 0x284, and 0x285 has no member.
        /// </summary>
        TS_SB_NTA_EVENT_GENERATE_REQ                    = 0x280,
        TS_SB_NTA_EVENT_GENERATE_RESP                   = 0x281,
        TS_SB_NTA_EVENT_WAIT_REQ                        = 0x282,
        TS_SB_NTA_EVENT_WAIT_RESP                       = 0x283,
        TS_SB_NTA_VERSION_REQ                           = 0x286,
        TS_SB_NTA_VERSION_RESP                          = 0x287,
        TS_SB_NTA_INFO                                  = 0x284,
    }

    namespace Tables
    {
        [Serializable]
        public enum CameraTestIds
        {
            /// <summary>
            /// A single test id, 1, so 0 is unnamed.
            /// </summary>
            TEST_CAMERA_SENSOR                  = 0x01,
        }

        //for 'TS_SB_CAMERA_TEST_RESULT_BAYER.b_xx_picture_format, TS_SB_CAMERA_TEST_PICTURE_FORMAT.b_picture_format'
        [Serializable]       
        public enum CameraPictureFormatTypes
        {
            /// <summary>
            /// Only 0, 3 and 4 are named, so 1 and 2 cast to unnamed values. 0 (UNKNOWN) is what an
            /// unset field holds.
            /// </summary>
            CAMERA_PICTURE_FORMAT_UNKNOWN                  = 0x00,
            CAMERA_PICTURE_FORMAT_BY10                     = 0x03,
            CAMERA_PICTURE_FORMAT_MIPI10                   = 0x04,
        }

        //for 'TS_SB_CAMERA_TEST_RESULT_BAYER.b_xx_bayer_order, TS_SB_CAMERA_TEST_PICTURE_FORMAT.b_bayer_order
        [Serializable]       
        public enum CameraPictureBayerOrderTypes
        {
            /// <summary>
            /// Zero is the INVALID order, so an unset field reads as invalid; the four named orders
            /// are 1–4.
            /// </summary>
            CAMERA_PICTURE_BAYER_ORDER_INVALID             = 0x00,
            CAMERA_PICTURE_BAYER_ORDER_GB_RG               = 0x01,
            CAMERA_PICTURE_BAYER_ORDER_BG_GR               = 0x02,
            CAMERA_PICTURE_BAYER_ORDER_GR_BG               = 0x03,
            CAMERA_PICTURE_BAYER_ORDER_RG_GB               = 0x04,
        }

        [Serializable]       
        public enum CameraFlashLightTypes
        {
            TEST_FLASH                                  = 0x01
        }

        [Serializable]
        public enum ColorCalibrationTestPhase
        {
            /// <summary>
            /// Phases are numbered 0–2 in the order they are declared.
            /// </summary>
            SET_HW_FOR_LINEARISATION     = 0x00,
            SET_LINEARISET_OUTPUT        = 0x01,
            VERIFICATION_MODE            = 0x02,
        }

        [Serializable]
        public enum ColorCalibrationTestOngoing
        {
            /// <summary>
            /// 0 is NO and 1 is YES, and any other number casts to an unnamed value.
            /// </summary>
            NO = 0x00,
            YES = 0x01,
        }

        [Serializable]
        public enum ColorCalibrationMeasurementProsess
        {
            /// <summary>
            /// Starts at 1, so default(ColorCalibrationMeasurementProsess) is 0 and has no name.
            /// </summary>
            MEASUREMENT_FOR_LINEARISATION = 0x01,
            MEASUREMENT_WITH_LINEARISATION = 0x02,
        }

        [Serializable]
        public enum CommIsaEntityNotReachableStatus
        {
            /// <summary>
            /// These descriptions add retry guidance to the wording used in the other files. It is
            /// text only, and no code in this file acts on it.
            /// </summary>
            [Description("'COMM_ISA_ENTITY_NOT_AVAILABLE': ISA-layer can not reach the ISA-entity. Retry later, but stop when returned several times, because asked service does not continue without user interaction. When returned continuously, quit the service and restart it again.")]
            COMM_ISA_ENTITY_NOT_AVAILABLE = 0,

            [Description("'COMM_ISA_ENTITY_NOT_EXISTING': ISA-entity addressed does not exist. No retry.")]
            COMM_ISA_ENTITY_NOT_EXISTING = 1
        }

        [Serializable]
        public enum CommStringType
        {
            [Description("'COMM_STRING_ASCII': Type of string is ASCII.")]
            COMM_STRING_ASCII = 0,

            [Description("'COMM_STRING_UNICODE': Type of string is UTF-16.")]
            COMM_STRING_UNICODE = 1
        }

        [Serializable]
        public enum EmControlAction
        {
            /// <summary>
            /// Action numbers skip 1 and 4, which cast to unnamed values.
            /// </summary>
            EM_CONTROL_INPUT_CURRENT                   = 0x00,
            EM_CONTROL_CHARGING                        = 0x02,
            EM_CONTROL_CHARGING_VOLTAGE                = 0x03,
            EM_CONTROL_WLC_EN_PIN_CTRL                 = 0x05,
            EM_CONTROL_BATTERY_CURRENT                 = 0x06,
        }

        [Serializable]

        public enum EmControlBackupBatteryCharge
        {
            /// <summary>
            /// Discharging is 0, so an unset field of this type means discharging.
            /// </summary>
            EM_CONTROL_BACKUP_BATTERY_DISCHARGING      = 0x00,
            EM_CONTROL_BACKUP_BATTERY_CHARGING         = 0x01,
        }

        [Serializable]

        public enum EmControlAdcLogicalChannel
        {
            /// <summary>
            /// Logical channel numbers are sparse (1–5, 9, 0xA, 0xE, 0x13, 0x19, 0xD0). 0 has no
            /// member, so an unset field names no channel.
            /// </summary>
            EM_CONTROL_ADC_VBAT                        = 0x1,
            EM_CONTROL_ADC_VCHAR                       = 0x2,
            EM_CONTROL_ADC_ICHAR                       = 0x3,
            EM_CONTROL_ADC_BSI                         = 0x4,
            EM_CONTROL_ADC_BTEMP                       = 0x5,
            EM_CONTROL_ADC_PATEMP                      = 0x9,
            EM_CONTROL_ADC_RF_BOM                      = 0xA,
            EM_CONTROL_ADC_IBAT                        = 0xE,
            EM_CONTROL_ADC_VBACK                       = 0x13,
            EM_CONTROL_ADC_VBUS                        = 0x19,
            EM_CONTROL_ADC_WIRELESS_CHARGER_DETECT     = 0xD0,
        }

        [Serializable]
        public enum EmControlCompareOperation
        {
            /// <summary>
            /// Operations run 1–4 with no zero member, so default(EmControlCompareOperation) is
            /// unnamed.
            /// </summary>
            EM_CONTROL_COMPARE_GREATER_THAN_LIMIT_1    = 0x1,
            EM_CONTROL_COMPARE_LESS_THAN_LIMIT_1       = 0x2,
            EM_CONTROL_COMPARE_BETWEEN                 = 0x3,
            EM_CONTROL_COMPARE_NOT_IN_RANGE            = 0x4,
        }

        [Serializable]
        public enum Constants
        {
            /// <summary>
            /// TEST_SERVER_ANY_SIZE and TEST_SERVER_NTA_ANY_SIZE share the value 1, so
            /// Enum.ToString on 1 may return either name; compare by value, not by name.
            /// </summary>
            TEST_SERVER_ANY_SIZE                  = 1,
            TEST_SERVER_NTA_ANY_SIZE = 1,
            COMMON_MESSAGE                        = 240,
            /// <summary>
            /// The COMM_ limits equal those in the phone-info and selftest Constants.
            /// </summary>
            COMM_MAX_FTD_STRING_LENGTH            = 124,
            COMM_MAX_FTD_DATA_LENGTH              = 248,
            COMM_MAX_FTD_DATA_ITEMS               = 255,
            COMM_MAX_VERSION_COMMENTS_LENGTH      = 127,
        }        
    }

    namespace Messages
    {
        namespace Common
        {
            [Serializable]
            public enum SubmessageIds
            {
                /// <summary>
                /// Same seven sub-ids and numbers as in the phone-info and selftest files, declared
                /// as a separate type here.
                /// </summary>
                COMM_ISA_ENTITY_NOT_REACHABLE_RESP                                                      = 20,
                COMM_SERVICE_NOT_IDENTIFIED_RESP                                                        = 1,
                COMM_SERVER_VERSION_GET_REQ                                                             = 2,
                COMM_SERVER_VERSION_GET_RESP                                                            = 3,
                COMM_ISI_VERSION_GET_REQ                                                                = 18,
                COMM_ISI_VERSION_GET_RESP                                                               = 19,
                COMM_SERVICE_NOT_AUTHENTICATED_RESP                                                     = 23,
            }
        }
    }
}
