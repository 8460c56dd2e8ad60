/*
 * Defines the numeric codes used by the test-server message types: command and action selectors,
 * device and channel identifiers, status results, and bit masks, all as serializable enums that
 * convert to and from integers by casting. Several status enums (TsKeypadTestStatus,
 * TsTouchpadTestCtrlStatus, TsOldSensorTestStatus, TsTraceLogStatus, TsDisplayTestStatus) use only
 * names and values that also appear in TsTestStatus. An int cast from one of these into
 * TsTestStatus therefore lands on the member with the same name. TestCameraSensorConf and
 * TsLightControlChannels give each member its own bit. The channel enum is backed by uint because
 * its top channel, 1u << 31 = 2147483648, is above int.MaxValue; channel n is 1u << (n - 1), so
 * channel 5 is 16.
 */
namespace Nokia.RD.MessageAPI.SosTest.Tables
{
    /// <summary>
    /// With this switch user can select camera bayer order in camera test type.
    /// </summary>
    [System.Serializable]
    public enum CameraPictureBayerOrderTypes
    {
        /// <summary>
        /// Zero is the invalid order, so a field of this type that was never assigned reads as
        /// INVALID rather than as one of the four real orders numbered 1 to 4.
        /// </summary>
        CAMERA_PICTURE_BAYER_ORDER_INVALID = 0,
        CAMERA_PICTURE_BAYER_ORDER_GB_RG = 1,
        CAMERA_PICTURE_BAYER_ORDER_BG_GR = 2,
        CAMERA_PICTURE_BAYER_ORDER_GR_BG = 3,
        CAMERA_PICTURE_BAYER_ORDER_RG_GB = 4,
    }

    /// <summary>
    /// With this switch user can select camera pixel format in camera test type.
    /// </summary>
    [System.Serializable]
    public enum CameraPictureFormatTypes
    {
        CAMERA_PICTURE_FORMAT_UNKNOWN = 0,
        /// <summary>
        /// Values 1 and 2 have no name here. Casting either one still yields a value of this type,
        /// but Enum.IsDefined returns false for it, and ToString prints the bare number.
        /// </summary>
        CAMERA_PICTURE_FORMAT_BY10 = 3,
        CAMERA_PICTURE_FORMAT_MIPI10 = 4,
    }

    /// <summary>
    /// Camera subtest ids for sensor test
    /// </summary>
    [System.Serializable]
    public enum CameraTestIds
    {
        /// <summary>
        /// There is no member valued 0, so default(CameraTestIds) is an unnamed value and is not
        /// equal to TEST_CAMERA_SENSOR.
        /// </summary>
        TEST_CAMERA_SENSOR = 1,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches neither measurement process.
    /// </summary>
    [System.Serializable]
    public enum ColorCalibrationMeasurementProsess
    {
        MEASUREMENT_FOR_LINEARISATION = 1,
        MEASUREMENT_WITH_LINEARISATION = 2,
    }

    [System.Serializable]
    public enum ColorCalibrationTestOngoing
    {
        /// <summary>
        /// NO is 0, so an unassigned field reads as NO.
        /// </summary>
        NO = 0,
        YES = 1,
    }

    [System.Serializable]
    public enum ColorCalibrationTestPhase
    {
        /// <summary>
        /// The phases are numbered 0, 1 and 2 in declaration order, so the default value is the
        /// first phase, SET_HW_FOR_LINEARISATION.
        /// </summary>
        SET_HW_FOR_LINEARISATION = 0,
        SET_LINEARISET_OUTPUT = 1,
        VERIFICATION_MODE = 2,
    }

    [System.Serializable]
    public enum CommIsaEntityNotReachableStatus
    {
        COMM_ISA_ENTITY_NOT_AVAILABLE = 0,
        COMM_ISA_ENTITY_NOT_EXISTING = 1,
    }

    [System.Serializable]
    public enum CommStringType
    {
        /// <summary>
        /// ASCII is 0 and is therefore the default string type for an unassigned field.
        /// </summary>
        COMM_STRING_ASCII = 0,
        COMM_STRING_UNICODE = 1,
    }

    /// <summary>
    /// A table of numeric limits held as enum members. Each one has to be cast, for example
    /// (int)Constants.COMM_MAX_FTD_DATA_LENGTH, to get its number of 248.
    /// </summary>
    [System.Serializable]
    public enum Constants
    {
        TEST_SERVER_ANY_SIZE = 1,
        /// <summary>
        /// This member shares the value 1 with TEST_SERVER_ANY_SIZE. The two compare equal, and
        /// ToString on a value of 1 may return either name.
        /// </summary>
        TEST_SERVER_NTA_ANY_SIZE = 1,
        COMMON_MESSAGE = 240,
        COMM_MAX_FTD_STRING_LENGTH = 124,
        COMM_MAX_FTD_DATA_LENGTH = 248,
        /// <summary>
        /// 255 is the largest value an unsigned byte can hold.
        /// </summary>
        COMM_MAX_FTD_DATA_ITEMS = 255,
        COMM_MAX_VERSION_COMMENTS_LENGTH = 127,
    }

    [System.Serializable]
    public enum EmControlAction
    {
        /// <summary>
        /// Values 1 and 4 are unnamed gaps between these actions.
        /// </summary>
        EM_CONTROL_INPUT_CURRENT = 0,
        EM_CONTROL_CHARGING = 2,
        EM_CONTROL_CHARGING_VOLTAGE = 3,
        EM_CONTROL_WLC_EN_PIN_CTRL = 5,
        EM_CONTROL_BATTERY_CURRENT = 6,
    }

    [System.Serializable]
    public enum EmControlTarget
    {
        /// <summary>
        /// No target is valued 0, and the numbers jump from 6 to 17. Only the listed codes have
        /// names.
        /// </summary>
        EM_CONTROL_BATTERY = 3,
        EM_CONTROL_WLC = 4,
        EM_CONTROL_WLC_SLEEVE = 5,
        EM_CONTROL_EM_BOOST_TEST = 6,
        /// <summary>
        /// The ADC read targets run from 17 to 27 with gaps at 19, 20 and 22, which have no
        /// members.
        /// </summary>
        EM_CONTROL_ADC_READ_VBUS = 17,
        EM_CONTROL_ADC_READ_BOM_ID = 18,
        EM_CONTROL_ADC_READ_VCOIN = 21,
        EM_CONTROL_ADC_READ_VBAT = 23,
        EM_CONTROL_ADC_READ_BAT_THM = 24,
        EM_CONTROL_ADC_READ_BAT_ID = 25,
        EM_CONTROL_ADC_READ_PA_THERM = 26,
        EM_CONTROL_ADC_READ_IBAT = 27,
    }

    [System.Serializable]
    public enum EmControlWlcSleeveDetection
    {
        /// <summary>
        /// OK is 0 and is the default. The two failure results, TOO_SHORT and TOO_LONG, are 1 and
        /// 2.
        /// </summary>
        EM_CONTROL_WLC_SLEEVE_DETECTION_OK = 0,
        EM_CONTROL_WLC_SLEEVE_DETECTION_TOO_SHORT = 1,
        EM_CONTROL_WLC_SLEEVE_DETECTION_TOO_LONG = 2,
    }

    [System.Serializable]
    public enum KeyTableState
    {
        /// <summary>
        /// Pressed is 1 and released is 2, so a zero value matches neither state.
        /// </summary>
        TEST_KEY_PRESSED = 1,
        TEST_KEY_RELEASED = 2,
    }

    /// <summary>
    /// Configuration for camera sensor. Bit mask.
    /// </summary>
    [System.Serializable]
    public enum TestCameraSensorConf
    {
        /// <summary>
        /// Each test owns one bit, so a configuration is the bitwise OR of the tests wanted. For
        /// example, DEFECTIVE_PIX_TEST | BRIGHTNESS_TEST gives 1 | 4 = 5. The type has no Flags
        /// attribute, so ToString on a combined value such as 5 prints the number and not the
        /// names. Test a single bit with (conf &amp; BRIGHTNESS_TEST) != 0.
        /// </summary>
        DEFECTIVE_PIX_TEST = 1,
        COUPLET_TEST = 2,
        BRIGHTNESS_TEST = 4,
        VIGNETTING_TEST = 8,
        SHUTTER_TEST = 16,
        ND_FILTER_TEST = 32,
        AF_BRIGHTNESS_TEST = 64,
        IRIS_TEST = 128,
        BLEMISH_TEST = 256,
        HOT_PIXEL_TEST = 512,
        /// <summary>
        /// New features can be placed here.
        /// </summary>
        RESERVED_10 = 1 << 10,
        /// <summary>
        /// The reserved bits run from 10 to 15, so every defined bit fits in 16 bits. ORing all of
        /// them gives 0xFFFF = 65535.
        /// </summary>
        RESERVED_11 = 1 << 11,
        RESERVED_12 = 1 << 12,
        RESERVED_13 = 1 << 13,
        RESERVED_14 = 1 << 14,
        RESERVED_15 = 1 << 15,
    }

    [System.Serializable]
    public enum TsActionStatus
    {
        /// <summary>
        /// The only values are 88 and 89, so a default of 0 means neither on nor off.
        /// </summary>
        TEST_ON = 88,
        TEST_OFF = 89,
    }

    /// <summary>
    /// Test type.
    /// </summary>
    [System.Serializable]
    public enum TsAudioTestType
    {
        AUDIO_IHF_SELF_CALIBRATE = 1,
    }

    [System.Serializable]
    public enum TsBtTestCommand
    {
        /// <summary>
        /// TX_ON is 0, so an unassigned command field reads as TX_ON and not TX_OFF.
        /// </summary>
        TS_BT_TEST_CMD_TX_ON = 0,
        TS_BT_TEST_CMD_TX_OFF = 1,
    }

    /// <summary>
    /// Test camera identifier.
    /// </summary>
    [System.Serializable]
    public enum TsCameraId
    {
        /// <summary>
        /// Camera numbering starts at 1, so 0 names no camera.
        /// </summary>
        TEST_CAMERA_1 = 1,
        TEST_CAMERA_2 = 2,
    }

    [System.Serializable]
    public enum TsCameraTestCommand
    {
        /// <summary>
        /// The codes are not contiguous: 38 stands alone, then 44 to 55 run in sequence. Each
        /// sensor command has its own result-read command one code above the matching autofocus or
        /// sensor value. For example, TEST_CAMERA_MAIN_SENSOR is 50 and
        /// TEST_CAMERA_MAIN_SENSOR_RESULT is 53.
        /// </summary>
        TEST_CAMERA = 38,
        TEST_FETCH_PICTURE_DATA = 44,
        TEST_CAMERA_RESULT_GET = 45,
        TEST_CAMERA_FLASH_TORCH_LINE_BURST = 46,
        TEST_CAMERA_SHUTDOWN = 47,
        TEST_CAMERA_TORCH_ON = 48,
        TEST_CAMERA_TORCH_OFF = 49,
        TEST_CAMERA_MAIN_SENSOR = 50,
        TEST_CAMERA_SECOND_SENSOR = 51,
        TEST_CAMERA_AUTOFOCUS = 52,
        TEST_CAMERA_MAIN_SENSOR_RESULT = 53,
        TEST_CAMERA_SECOND_SENSOR_RESULT = 54,
        TEST_CAMERA_AUTOFOCUS_RESULT = 55,
    }

    /// <summary>
    /// Instructs the test server what has to be do.
    /// { SERVER_CONFIG_COMMAND_RESET } will reset the test server to default values.
    /// { SERVER_CONFIG_COMMAND_READ } will read the values in test server.
    /// { SERVER_CONFIG_COMMAND_WRITE } will write the values to test server.
    /// { SERVER_CONFIG_COMMAND_RESTART } { Server specific }.
    /// </summary>
    [System.Serializable]
    public enum TsConfigCommandType
    {
        /// <summary>
        /// The commands are numbered 1 to 4, so 0 is not a valid configuration command.
        /// </summary>
        SERVER_CONFIG_COMMAND_RESET = 1,
        SERVER_CONFIG_COMMAND_READ = 2,
        SERVER_CONFIG_COMMAND_WRITE = 3,
        SERVER_CONFIG_COMMAND_RESTART = 4,
    }

    [System.Serializable]
    public enum TsDisplayColorCalibrationCommand
    {
        /// <summary>
        /// The calibration commands run from 1 to 7 without gaps, and 0 is unnamed.
        /// </summary>
        DISPLAY_COLOR_CALIBRATION_DRAW = 1,
        DISPLAY_COLOR_CALIBRATION_DATA_WRITE = 2,
        DISPLAY_COLOR_CALIBRATION_TARGETS_READ = 3,
        DISPLAY_COLOR_CALIBRATION_MODE = 4,
        DISPLAY_COLOR_CALIBRATION_DELETE = 5,
        DISPLAY_COLOR_CALIBRATION_WHITE_BALANCE = 6,
        DISPLAY_COLOR_CALIBRATION_DELETE_WHITE_BALANCE = 7,
    }

    /// <summary>
    /// Test display identifier.
    /// </summary>
    [System.Serializable]
    public enum TsDisplayId
    {
        /// <summary>
        /// The only member is 0, so the default value already selects the main display.
        /// </summary>
        TEST_DISPLAY_ID_MAIN = 0,
    }

    /// <summary>
    /// Test pattern picture.
    /// </summary>
    [System.Serializable]
    public enum TsDisplayPatternPicture
    {
        /// <summary>
        /// Members are declared out of numeric order. Enum.GetValues returns them sorted by value,
        /// starting with TEST_ALL_ON = 0 and ending with TEST_PATTERN_INV_CONTRAST = 112, not in
        /// the order written here.
        /// </summary>
        TEST_ALL_ON = 0,
        TEST_ALL_OFF = 2,
        TEST_PATTERN_BLUE = 26,
        TEST_PATTERN_GREEN = 25,
        TEST_PATTERN_RED = 24,
        TEST_PATTERN_RGB = 27,
        TEST_PATTERN_CROSSTALK = 15,
        TEST_PATTERN_CONTRAST = 14,
        TEST_PATTERN_CHESS = 11,
        TEST_PATTERN_INV_CONTRAST = 112,
    }

    [System.Serializable]
    public enum TsDisplayTestStatus
    {
        /// <summary>
        /// The same four name and value pairs exist in TsTestStatus, so (TsTestStatus)(int)status
        /// keeps the name. For example, 22 maps to TEST_ILLEGAL_DEVICE in both types.
        /// </summary>
        TEST_INVALID_PATTERN = 89,
        TEST_ILLEGAL_DEVICE = 22,
        TEST_OK = 0,
        TEST_FAIL = 64,
    }

    /// <summary>
    /// FM Radio receiver signal source selection.
    /// </summary>
    [System.Serializable]
    public enum TsFmRadioAntenna
    {
        /// <summary>
        /// External is 0 and is the default source.
        /// </summary>
        TS_FM_RADIO_ANTENNA_EXTERNAL = 0,
        TS_FM_RADIO_ANTENNA_INTERNAL = 1,
    }

    [System.Serializable]
    public enum TsFmTestCmd
    {
        /// <summary>
        /// The only command is 0, so the default value already selects the RSSI command.
        /// </summary>
        TS_FM_TEST_CMD_RSSI = 0,
    }

    [System.Serializable]
    public enum TsGpsTestCmd
    {
        /// <summary>
        /// OFF is 0, so a command field left unassigned reads as GPS off.
        /// </summary>
        TS_GPS_TEST_CMD_GPS_OFF = 0,
        TS_GPS_TEST_CMD_GPS_ON = 1,
        TS_GPS_TEST_CMD_MEASURE_CW_SIGNAL_CNO = 2,
    }

    [System.Serializable]
    public enum TsKeypadTestAction
    {
        /// <summary>
        /// The result-get code, 14, is numerically below start, 15, and stop, 16, so ordering these
        /// values does not follow the declaration order.
        /// </summary>
        TEST_KEYPAD_TEST_START = 15,
        TEST_KEYPAD_TEST_STOP = 16,
        TEST_KEYPAD_TEST_RESULT_GET = 14,
    }

    [System.Serializable]
    public enum TsKeypadTestStatus
    {
        /// <summary>
        /// Every value here also exists under the same name in TsTestStatus, from TEST_OK = 0 to
        /// TEST_BUFFER_OVERFLOW = 100.
        /// </summary>
        TEST_WRONG_ACTION = 97,
        TEST_NOT_STARTED = 98,
        TEST_ALREADY_STARTED = 99,
        TEST_BUFFER_OVERFLOW = 100,
        TEST_OK = 0,
        TEST_FAIL = 64,
    }

    [System.Serializable]
    public enum TsLightControlAttributes
    {
        /// <summary>
        /// The attributes are 1 and 2, with no member for 0.
        /// </summary>
        TEST_LIGHT_CONTROLLED_OFF = 1,
        TEST_LIGHT_CONTROLLED_INTENSITY = 2,
    }

    /// <summary>
    /// Light Control channels.
    /// </summary>
    [System.Serializable]
    public enum TsLightControlChannels : uint
    {
        /// <summary>
        /// Led channel number 1.
        /// </summary>
        TEST_LIGHT_CHANNEL_01 = 1u,
        /// <summary>
        /// Led channel number 2.
        /// </summary>
        TEST_LIGHT_CHANNEL_02 = 1u << 1,
        /// <summary>
        /// Led channel number 3.
        /// </summary>
        TEST_LIGHT_CHANNEL_03 = 1u << 2,
        /// <summary>
        /// Led channel number 4.
        /// </summary>
        TEST_LIGHT_CHANNEL_04 = 1u << 3,
        /// <summary>
        /// Led channel number 5.
        /// </summary>
        TEST_LIGHT_CHANNEL_05 = 1u << 4,
        /// <summary>
        /// Led channel number 6.
        /// </summary>
        TEST_LIGHT_CHANNEL_06 = 1u << 5,
        /// <summary>
        /// Led channel number 7.
        /// </summary>
        TEST_LIGHT_CHANNEL_07 = 1u << 6,
        /// <summary>
        /// Led channel number 8.
        /// </summary>
        TEST_LIGHT_CHANNEL_08 = 1u << 7,
        /// <summary>
        /// Led channel number 9.
        /// </summary>
        TEST_LIGHT_CHANNEL_09 = 1u << 8,
        /// <summary>
        /// Led channel number 10.
        /// </summary>
        TEST_LIGHT_CHANNEL_10 = 1u << 9,
        /// <summary>
        /// Led channel number 11.
        /// </summary>
        TEST_LIGHT_CHANNEL_11 = 1u << 10,
        /// <summary>
        /// Led channel number 12.
        /// </summary>
        TEST_LIGHT_CHANNEL_12 = 1u << 11,
        /// <summary>
        /// Led channel number 13.
        /// </summary>
        TEST_LIGHT_CHANNEL_13 = 1u << 12,
        /// <summary>
        /// Led channel number 14.
        /// </summary>
        TEST_LIGHT_CHANNEL_14 = 1u << 13,
        /// <summary>
        /// Led channel number 15.
        /// </summary>
        TEST_LIGHT_CHANNEL_15 = 1u << 14,
        /// <summary>
        /// Led channel number 16.
        /// </summary>
        TEST_LIGHT_CHANNEL_16 = 1u << 15,
        /// <summary>
        /// Led channel number 17.
        /// </summary>
        TEST_LIGHT_CHANNEL_17 = 1u << 16,
        /// <summary>
        /// Led channel number 18.
        /// </summary>
        TEST_LIGHT_CHANNEL_18 = 1u << 17,
        /// <summary>
        /// Led channel number 19.
        /// </summary>
        TEST_LIGHT_CHANNEL_19 = 1u << 18,
        /// <summary>
        /// Led channel number 20.
        /// </summary>
        TEST_LIGHT_CHANNEL_20 = 1u << 19,
        /// <summary>
        /// Led channel number 21.
        /// </summary>
        TEST_LIGHT_CHANNEL_21 = 1u << 20,
        /// <summary>
        /// Led channel number 22.
        /// </summary>
        TEST_LIGHT_CHANNEL_22 = 1u << 21,
        /// <summary>
        /// Led channel number 23.
        /// </summary>
        TEST_LIGHT_CHANNEL_23 = 1u << 22,
        /// <summary>
        /// Led channel number 24.
        /// </summary>
        TEST_LIGHT_CHANNEL_24 = 1u << 23,
        /// <summary>
        /// Led channel number 25.
        /// </summary>
        TEST_LIGHT_CHANNEL_25 = 1u << 24,
        /// <summary>
        /// Led channel number 26.
        /// </summary>
        TEST_LIGHT_CHANNEL_26 = 1u << 25,
        /// <summary>
        /// Led channel number 27.
        /// </summary>
        TEST_LIGHT_CHANNEL_27 = 1u << 26,
        /// <summary>
        /// Led channel number 28.
        /// </summary>
        TEST_LIGHT_CHANNEL_28 = 1u << 27,
        /// <summary>
        /// Led channel number 29.
        /// </summary>
        TEST_LIGHT_CHANNEL_29 = 1u << 28,
        /// <summary>
        /// Led channel number 30.
        /// </summary>
        TEST_LIGHT_CHANNEL_30 = 1u << 29,
        /// <summary>
        /// Led channel number 31.
        /// </summary>
        TEST_LIGHT_CHANNEL_31 = 1u << 30,
        /// <summary>
        /// Led channel number 32.
        /// </summary>
        TEST_LIGHT_CHANNEL_32 = 1u << 31,
    }

    [System.Serializable]
    public enum TsMobileTvTestCmd
    {
        /// <summary>
        /// The commands run from 0 to 3, so the default command is RECEIVER_OFF.
        /// </summary>
        TS_MOBILE_TV_TEST_CMD_RECEIVER_OFF = 0,
        TS_MOBILE_TV_TEST_CMD_RECEIVER_ON = 1,
        TS_MOBILE_TV_TEST_CMD_MEASURE_CW_SIGNAL = 2,
        TS_MOBILE_TV_TEST_CMD_MEASURE_MODULATED_SIGNAL = 3,
    }

    [System.Serializable]
    public enum TsNfcTestCommands
    {
        /// <summary>
        /// NFC commands start at 1, so 0 is not a named command.
        /// </summary>
        TEST_NFC_SWP = 1,
        TEST_NFC_ANTENNA_TEST = 2,
    }

    [System.Serializable]
    public enum TsOldSensorTestAction
    {
        /// <summary>
        /// The single action code is 80, and 0 has no name.
        /// </summary>
        TEST_SENSOR_GYROSCOPE_CALIBRATE = 80,
    }

    [System.Serializable]
    public enum TsOldSensorTestStatus
    {
        /// <summary>
        /// This is a subset of TsTestStatus with the same values. It has no TEST_NOT_STARTED (98)
        /// or TEST_BUFFER_OVERFLOW (100), so those codes cast into this type are unnamed.
        /// </summary>
        TEST_WRONG_ACTION = 97,
        TEST_ALREADY_STARTED = 99,
        TEST_OK = 0,
        TEST_FAIL = 64,
    }

    /// <summary>
    /// Test Scripting file data read state.
    /// </summary>
    [System.Serializable]
    public enum TsSbFileDataState
    {
        /// <summary>
        /// 14 and 15 are the same numbers as TEST_CONTINUES and TEST_END_OF_DATA in TsTestStatus,
        /// so a status read as either type keeps the same meaning.
        /// </summary>
        TEST_CONTINUES = 14,
        /// <summary>
        /// Last data element received.
        /// </summary>
        TEST_END_OF_DATA = 15,
    }

    /// <summary>
    /// PEN_PRESSED is 0, so an unassigned state field reads as pressed.
    /// </summary>
    [System.Serializable]
    public enum TsSbTouchpadTestResultInfoState
    {
        /// <summary>
        /// Pen pressed in the touchpad.
        /// </summary>
        TEST_TOUCHPAD_PEN_PRESSED = 0,
        /// <summary>
        /// Pen moved (button is pressed) in the touchpad.
        /// </summary>
        TEST_TOUCHPAD_PEN_MOVED = 1,
        /// <summary>
        /// Pen released from the touchpad.
        /// </summary>
        TEST_TOUCHPAD_PEN_RELEASED = 2,
    }

    /// <summary>
    /// TsSensorAct action types.
    /// </summary>
    [System.Serializable]
    public enum TsSensorActionType
    {
        /// <summary>
        /// The actions run from 1 to 9 without gaps, so the default 0 names no action.
        /// </summary>
        SENSOR_ACTION_RESET = 1,
        SENSOR_ACTION_CALIBRATE_PARTIAL = 2,
        SENSOR_ACTION_CALIBRATE_BACKGROUND = 3,
        SENSOR_ACTION_CALIBRATE_COMPLETE = 4,
        SENSOR_ACTION_VALUE_READ = 5,
        SENSOR_ACTION_READ_SENSOR_ID = 6,
        SENSOR_ACTION_READ_SENSOR_DATA = 7,
        SENSOR_ACTION_WRITE_SENSOR_DATA = 8,
        SENSOR_ACTION_READ_DISTANCE_STATUS = 9,
    }

    /// <summary>
    /// Light types.
    /// </summary>
    [System.Serializable]
    public enum TsSensorAlsLightType
    {
        /// <summary>
        /// The numbering here matches TsSensorRgbLightType member for member, from WHITE_LED = 1 to
        /// UVA = 10, but the two are separate types and need an int cast to convert.
        /// </summary>
        SENSOR_ALS_LIGHT_WHITE_LED = 1,
        SENSOR_ALS_LIGHT_FLUEORESCENT = 2,
        SENSOR_ALS_LIGHT_INCANDESCENT = 3,
        SENSOR_ALS_LIGHT_HALOGEN = 4,
        SENSOR_ALS_LIGHT_DAYLIGHT = 5,
        SENSOR_ALS_LIGHT_RED = 6,
        SENSOR_ALS_LIGHT_GREEN = 7,
        SENSOR_ALS_LIGHT_BLUE = 8,
        SENSOR_ALS_LIGHT_IR = 9,
        SENSOR_ALS_LIGHT_UVA = 10,
    }

    [System.Serializable]
    public enum TsSensorProximityReflectorType
    {
        /// <summary>
        /// White, grey and black are 1 to 3, and 0 is unnamed.
        /// </summary>
        SENSOR_PROXIMITY_REFLECTOR_WHITE = 1,
        SENSOR_PROXIMITY_REFLECTOR_GREY = 2,
        SENSOR_PROXIMITY_REFLECTOR_BLACK = 3,
    }

    /// <summary>
    /// Proximity detection stats:
    /// 0 = Not detected, 1 = Detected.
    /// </summary>
    [System.Serializable]
    public enum TsSensorProximityStatusType
    {
        /// <summary>
        /// Not detected.
        /// </summary>
        SENSOR_PROXIMITY_NOT_DETECTED = 0,
        /// <summary>
        /// Detected.
        /// </summary>
        SENSOR_PROXIMITY_DETECTED = 1,

    }

    /// <summary>
    /// RGB light types.
    /// </summary>
    [System.Serializable]
    public enum TsSensorRgbLightType
    {
        SENSOR_RGB_LIGHT_WHITE_LED = 1,
        SENSOR_RGB_LIGHT_FLUEORESCENT = 2,
        SENSOR_RGB_LIGHT_INCANDESCENT = 3,
        SENSOR_RGB_LIGHT_HALOGEN = 4,
        SENSOR_RGB_LIGHT_DAYLIGHT = 5,
        SENSOR_RGB_LIGHT_RED = 6,
        SENSOR_RGB_LIGHT_GREEN = 7,
        SENSOR_RGB_LIGHT_BLUE = 8,
        SENSOR_RGB_LIGHT_IR = 9,
        SENSOR_RGB_LIGHT_UVA = 10,
    }

    [System.Serializable]
    public enum TsSensorState
    {
        /// <summary>
        /// ON is written first but has value 1. OFF is 0 and is therefore the default.
        /// </summary>
        TS_STATUS_ON = 1,
        TS_STATUS_OFF = 0,
    }

    [System.Serializable]
    public enum TsSensorType
    {
        /// <summary>
        /// The sensor types run from 1 to 7 without gaps, and 0 is not a type.
        /// </summary>
        SENSOR_TYPE_ALS = 1,
        SENSOR_TYPE_PROXIMITY = 2,
        SENSOR_TYPE_ACCELEROMETER = 3,
        SENSOR_TYPE_GYROSCOPE = 4,
        SENSOR_TYPE_MAGNETOMETER = 5,
        SENSOR_TYPE_BAROMETER = 6,
        SENSOR_TYPE_RGB = 7,
    }

    [System.Serializable]
    public enum TsSeqFunction
    {
        /// <summary>
        /// Execute, queue and cancel are 1 to 3, and 0 is unnamed.
        /// </summary>
        TEST_NTA_SEQ_EXECUTE = 1,
        TEST_NTA_SEQ_QUEUE = 2,
        TEST_NTA_SEQ_CANCEL = 3,
    }

    [System.Serializable]
    public enum TsSimIfType
    {
        /// <summary>
        /// The only member is 1, so default(TsSimIfType) is unnamed.
        /// </summary>
        TEST_SIM_IF = 1,
    }

    /// <summary>
    /// SIM slot.
    /// </summary>
    [System.Serializable]
    public enum TsSimSlot
    {
        /// <summary>
        /// SIM slot 1.
        /// </summary>
        TEST_SIM_SLOT_1 = 1,
        /// <summary>
        /// SIM slot 2.
        /// </summary>
        TEST_SIM_SLOT_2 = 2,
    }

    [System.Serializable]
    public enum TsSimStatus
    {
        /// <summary>
        /// OK is 0, so the default status reads as a good card. Failures are 1 and 2.
        /// </summary>
        TEST_SIM_CARD_OK = 0,
        TEST_SIM_CARD_NOT_INSERTED = 1,
        TEST_SIM_CARD_STATUS_TEST_FAILED = 2,
    }

    [System.Serializable]
    public enum TsSimTestType
    {
        /// <summary>
        /// The test types are 1 and 2, and 0 selects neither test.
        /// </summary>
        TEST_VERIFY_SIM_IS_INSERTED_TEST = 1,
        TEST_VERIFY_SIM_CARD_STATUS_TEST = 2,
    }

    [System.Serializable]
    public enum TsSwitchId
    {
        /// <summary>
        /// Each id is a single bit: 0x800 is bit 11, 0x1000 is bit 12 and 0x2000 is bit 13. They
        /// can be ORed, for example 0x800 | 0x2000 = 0x2800, though without a Flags attribute
        /// ToString prints the number for such a combination.
        /// </summary>
        TEST_CARD_DETECT_SENSOR = 0x00000800,
        TEST_CAMERA_WAKEUP_SENSOR = 0x00001000,
        TEST_WLC_SLEEVE_DETECT = 0x00002000,
    }

    [System.Serializable]
    public enum TsSwitchStateSwitchId
    {
        /// <summary>
        /// The values and names match TsSwitchId exactly. The two are distinct types, so converting
        /// between them needs a cast through int.
        /// </summary>
        TEST_CARD_DETECT_SENSOR = 0x00000800,
        TEST_CAMERA_WAKEUP_SENSOR = 0x00001000,
        TEST_WLC_SLEEVE_DETECT = 0x00002000,
    }

    [System.Serializable]
    public enum TsTestStatus
    {
        /// <summary>
        /// No two members share a value, so ToString is unambiguous for every named code. The
        /// declaration order is not numeric; for example, TEST_CONTINUES = 14 is listed after
        /// TEST_INVALID_MODE = 83. Codes that are not listed, such as 10, still cast to this type
        /// without error.
        /// </summary>
        TEST_OK = 0,
        TEST_ILLEGAL_ADDRESS = 1,
        TEST_ILLEGAL_PARAMETER = 2,
        TEST_ANOTHER_TEST_ON = 3,
        TEST_ILLEGAL_SB_ID = 4,
        TEST_NO_TEST_DATA = 5,
        TEST_END_OF_DATA = 15,
        TEST_MISSING_AD_CONV = 6,
        TEST_READ_FAIL = 7,
        TEST_WRITE_FAIL = 8,
        TEST_RUNNING_STATE = 9,
        TEST_NOT_RUNNING_STATE = 16,
        TEST_IS_WRONG_STATE = 20,
        TEST_ILLEGAL_DEVICE = 22,
        TEST_ILLEGAL_ACCESS_LENGTH = 23,
        TEST_ILLEGAL_MASK = 24,
        TEST_NO_ACCESS = 25,
        TEST_FEATURE_NOT_CONFIGURED = 26,
        TEST_FAIL = 64,
        TEST_INVALID_SWITCH_ID = 66,
        TEST_NOT_READY = 67,
        TEST_INVALID_COMMAND = 68,
        TEST_INVALID_MODE = 83,
        /// <summary>
        /// 14 sits apart from the other low codes in the list, but it fills the gap between
        /// TEST_RUNNING_STATE = 9 and TEST_END_OF_DATA = 15 only partly, since 10 to 13 stay
        /// unnamed.
        /// </summary>
        TEST_CONTINUES = 14,
        TEST_IS_NOT_ACTIVE = 21,
        TEST_NOT_SUPPORTED = 94,
        TEST_STARTED = 95,
        TEST_CANCELLED = 96,
        TEST_INVALID_PATTERN = 89,
        TEST_INVALID_STATE = 90,
        TEST_WRONG_ACTION = 97,
        TEST_NOT_STARTED = 98,
        TEST_ALREADY_STARTED = 99,
        TEST_BUFFER_OVERFLOW = 100,
    }

    [System.Serializable]
    public enum TsTouchpadTestCtrlAction
    {
        /// <summary>
        /// START is 0, so an unassigned action field reads as start.
        /// </summary>
        TEST_TOUCHPAD_TEST_START = 0,
        TEST_TOUCHPAD_TEST_RESULT_GET = 1,
        TEST_TOUCHPAD_TEST_STOP = 2,
        TEST_TOUCHPAD_TEST_FW_INFO_GET = 3,
        TEST_TOUCHPAD_TEST_FW_UPDATE = 4,
        TEST_TOUCHPAD_TEST_CONFIGURATION_GET = 5,
    }

    [System.Serializable]
    public enum TsTouchpadTestCtrlStatus
    {
        /// <summary>
        /// The values match the keypad status set and TsTestStatus name for name, from 0 through
        /// 100.
        /// </summary>
        TEST_WRONG_ACTION = 97,
        TEST_NOT_STARTED = 98,
        TEST_ALREADY_STARTED = 99,
        TEST_BUFFER_OVERFLOW = 100,
        TEST_OK = 0,
        TEST_FAIL = 64,
    }

    [System.Serializable]
    public enum TsTraceLogAction
    {
        /// <summary>
        /// READ is 0 and is the default action.
        /// </summary>
        TEST_TRACE_LOG_READ = 0,
        TEST_TRACE_LOG_WRITE = 1,
    }

    [System.Serializable]
    public enum TsTraceLogFileTypes
    {
        /// <summary>
        /// The file types are numbered 0 to 3, and the default selects LOG_FILE_TESTSERVER.
        /// </summary>
        LOG_FILE_TESTSERVER = 0,
        LOG_FILE_LABEL = 1,
        LOG_FILE_OAT = 2,
        LOG_FILE_SEC_DRIVER = 3,
    }

    [System.Serializable]
    public enum TsTraceLogRevisionTypes
    {
        /// <summary>
        /// CURRENT_LOG is 0 and is the default revision.
        /// </summary>
        CURRENT_LOG = 0,
        PREVIOUS_LOG = 1,
    }

    [System.Serializable]
    public enum TsTraceLogStatus
    {
        /// <summary>
        /// All six codes exist with the same names and values in TsTestStatus, from TEST_OK = 0 to
        /// TEST_NOT_SUPPORTED = 94.
        /// </summary>
        TEST_OK = 0,
        TEST_NOT_SUPPORTED = 94,
        TEST_READ_FAIL = 7,
        TEST_WRITE_FAIL = 8,
        TEST_ILLEGAL_PARAMETER = 2,
        TEST_FAIL = 64,
    }

    [System.Serializable]
    public enum TsValueReadDeviceId
    {
        /// <summary>
        /// The only device id is 113, and 0 has no name.
        /// </summary>
        TEST_AV_PLUG = 113,
    }

    [System.Serializable]
    public enum TsVibraCtrl
    {
        /// <summary>
        /// Normal control is 0 and is the default.
        /// </summary>
        VIBRA_NORMAL_CTRL = 0,
        VIBRA_LOADER_CTRL = 1,
    }

    [System.Serializable]
    public enum TsWlanBand
    {
        /// <summary>
        /// In every value, the low byte equals the CW member of the same band prefix. For the 2.4
        /// GHz members (prefix 2P4G) it is 0, for 4.9 GHz (prefix 4P9G) it is 1, and for 5 GHz
        /// (prefix 5G) it is 2. The byte above it differs per standard, so value &amp; 0xFF gives
        /// the CW code of the band.
        /// </summary>
        TS_WLAN_BAND_2P4G_CW = 0,
        TS_WLAN_BAND_2P4G_802P11b = 512,
        TS_WLAN_BAND_2P4G_802P11g = 768,
        TS_WLAN_BAND_2P4G_802P11n = 1024,
        TS_WLAN_BAND_2P4G_802P11ad = 1792,
        TS_WLAN_BAND_4P9G_CW = 1,
        TS_WLAN_BAND_4P9G_802P11y = 1281,
        TS_WLAN_BAND_5G_CW = 2,
        /// <summary>
        /// For example, 258 is 0x102, which is 1 * 256 + 2, and 1538 for 802P11ac is 0x602, which
        /// is 6 * 256 + 2. Both have the low byte 2 of TS_WLAN_BAND_5G_CW.
        /// </summary>
        TS_WLAN_BAND_5G_802P11a = 258,
        TS_WLAN_BAND_5G_802P11n = 1026,
        TS_WLAN_BAND_5G_802P11ac = 1538,
        /// <summary>
        /// 1794 is 0x702, which shares the high byte 7 with TS_WLAN_BAND_2P4G_802P11ad = 1792. In
        /// the same way, both 802P11n members share 4 (1024 and 1026).
        /// </summary>
        TS_WLAN_BAND_5G_802P11ad = 1794,
    }

    [System.Serializable]
    public enum TsWlanTestCmd
    {
        /// <summary>
        /// The commands run from 0 to 5 without gaps, so the default command is RX_ON.
        /// </summary>
        TS_WLAN_TEST_CMD_RX_ON = 0,
        TS_WLAN_TEST_CMD_RSSI = 1,
        TS_WLAN_TEST_CMD_RX_OFF = 2,
        TS_WLAN_TEST_CMD_TX_ON = 3,
        TS_WLAN_TEST_CMD_TX_OFF = 4,
        TS_WLAN_TEST_CMD_TX_LOOP_TEST = 5,
    }
}
