using System;
using System.Collections.Generic;
using Nokia.RD.MessageAPI.SosTest.Tables;

namespace Nokia.RD.MessageAPI.SosTest.Tables
{
	[Serializable]
	public enum EmControlTarget
	{
		EM_CONTROL_BATTERY = 3,  //!< The target of the emControl request is Battery 
		EM_CONTROL_WLC = 4,  //!< The target of the emControl request is the Wireless Charger 
		EM_CONTROL_WLC_SLEEVE = 5,  //!< The target of the emControl request is test the Wireless Charger Sleeve 
		EM_CONTROL_EM_BOOST_TEST = 6,  //!< The target of the emControl request is to open EM boost 5V rail only 
		EM_CONTROL_ADC_READ = 7,  //!< The target of the emControl request is to read adc value.
		EM_CONTROL_TRIGGER_ADC_READ = 8,  //!< The target of the emControl request is to trigger an adc read and get the average of readings. 
		EM_CONTROL_WLC_TYPE = 9,  //!< The target of the emControl request is to get the type of wireless charger connected.
		EM_CONTROL_THERMAL_ZONE = 10,  //!< The target of the emControl request is to get temperature of a thermal zone
		EM_CONTROL_BACKUP_BATTERY_TEST = 11,  //!< The target of the emControl request is to test Backup battery support.
	}

	[Serializable]
	public enum EmControlWlcSleeveDetection
	{
		EM_CONTROL_WLC_SLEEVE_DETECTION_OK = 0,  //!< WLC sleeve was detected normal 
		EM_CONTROL_WLC_SLEEVE_DETECTION_TOO_SHORT = 1,  //!< WLC sleeve was too short 
		EM_CONTROL_WLC_SLEEVE_DETECTION_TOO_LONG = 2,  //!< WLC sleeve was too long 
	}

	[Serializable]
	public enum EmControlWlcType
	{
		EM_CONTROL_WLC_TYPE_QI = 0,  //!< WLC type is Qi. 
		EM_CONTROL_WLC_TYPE_PMA = 1,  //!< WLC type is PMA. 
	}

	[Serializable]
	public enum KeyTableState
	{
		TEST_KEY_PRESSED = 1,  //!< Key pressed
		TEST_KEY_RELEASED = 2,  //!< Key released
	}

	[Serializable]
	public enum TestAudioChannel : byte
	{
		TEST_AUDIO_CHANNEL_LEFT = 1,  //!< left 
		TEST_AUDIO_CHANNEL_RIGHT = 2,  //!< right 
	}

	[Serializable]
	public enum TestCameraSensorConf
	{
		DEFECTIVE_PIX_TEST = 1,  //!< Defective pixel test 
		COUPLET_TEST = 2,  //!< Couplets detect test 
		BRIGHTNESS_TEST = 4,  //!< Camera scene brightness controll test 
		VIGNETTING_TEST = 8,  //!< Vignetting test 
		SHUTTER_TEST = 16,  //!< Shutter speed test 
		ND_FILTER_TEST = 32,  //!< ND filter test 
		AF_BRIGHTNESS_TEST = 64,  //!< AF brightness control test 
		IRIS_TEST = 128,  //!< IRIS test 
		BLEMISH_TEST = 256,  //!< Blemish test 
		HOT_PIXEL_TEST = 512,  //!< Hot pixel test 
		RESERVED_10 = 1024,  //!< Not Defined. 
		RESERVED_11 = 2048,  //!< Not Defined. 
		RESERVED_12 = 4096,  //!< Not Defined. 
		RESERVED_13 = 8192,  //!< Not Defined. 
		RESERVED_14 = 16384,  //!< Not Defined. 
		RESERVED_15 = 32768,  //!< Not Defined. 
	}

	[Serializable]
	public enum TsActionStatus
	{
		TEST_ON = 88,  //!< Test is on 
		TEST_OFF = 89,  //!< Test is off 
	}

	[Serializable]
	public enum TsAudioInput
	{
		TS_AUDIO_INPUT_REF_MIC = 1,  //!< Reference Microphone 
		TS_AUDIO_INPUT_HEADSET_MIC = 2,  //!< Headhset mic 
		TS_AUDIO_INPUT_AUD_MIC_1 = 3,  //!< Audience Microphone 1 
		TS_AUDIO_INPUT_AUD_MIC_2 = 4,  //!< Audience Microphone 2 
		TS_AUDIO_INPUT_AUD_MIC_3 = 5,  //!< Audience Microphone 3 
		TS_AUDIO_INPUT_AUD_MIC_4 = 6,  //!< Audience Microphone 4 
		TS_AUDIO_INPUT_AUD_MIC_5 = 7,  //!< Audience Microphone 5 
		TS_AUDIO_INPUT_AUD_MIC_6 = 8,  //!< Audience Microphone 6 
		TS_AUDIO_INPUT_AUD_MIC_7 = 9,  //!< Audience Microphone 7 
		TS_AUDIO_INPUT_AUD_MIC_8 = 10,  //!< Audience Microphone 8 
	}

	[Serializable]
	public enum TsAudioOutput
	{
		TS_AUDIO_OUTPUT_EARPIECE = 1,  //!< Earphone 
		TS_AUDIO_OUTPUT_IHF = 2,  //!< Loudspeaker 
		TS_AUDIO_OUTPUT_HEADSET = 3,  //!< Headset 
		TS_AUDIO_OUTPUT_HAC = 4,  //!< HAC 
		TS_AUDIO_OUTPUT_VIBRA = 5,  //!< Vibra motor 
	}

	[Serializable]
	public enum TsAudioPlaybackMode
	{
		TS_AUDIO_PLAYBACK_MODE_CONTINUOUS = 0,  //!< Continuous audio playback 
		TS_AUDIO_PLAYBACK_MODE_SINGLE = 1,  //!< Single audio payback 
	}

	[Serializable]
	public enum TsAudioTestType
	{
		AUDIO_IHF_SELF_CALIBRATE = 1,  //!< IHF audio device self calibration 
		AUDIO_START_PLAY = 2,  //!< Play audio data from testserver 
		AUDIO_STOP_PLAY = 3,  //!< Stop playback 
		AUDIO_START_RECORD = 4,  //!< Record from DUT microphones to testserver 
		AUDIO_STOP_RECORD = 5,  //!< Stop recording 
		AUDIO_PREPARE_PLAYBACK = 6,  //!< Prepare audio playback with FIXED audio input parameters 
		AUDIO_PREPARE_RECORD = 7,  //!< Prepare audio recording with FIXED audio outpuf paraneters 
		AUDIO_PREPARE_TONE = 8,  //!< Prepare audio playback tone 
	}

	[Serializable]
	public enum TsBtTestCommand
	{
		TS_BT_TEST_CMD_TX_ON = 0,  //!< TX on 
		TS_BT_TEST_CMD_TX_OFF = 1,  //!< TX off 
	}

	[Serializable]
	public enum TsCameraId
	{
		TEST_CAMERA_1 = 1,  //!< First camera 
		TEST_CAMERA_2 = 2,  //!< Second camera 
	}

	[Serializable]
	public enum TsCameraTestCommand
	{
		TEST_CAMERA = 38,  //!< Perform camera tests. 
		TEST_FETCH_PICTURE_DATA = 44,  //!< Retrieve raw picture data from stack 
		TEST_CAMERA_RESULT_GET = 45,  //!< Read Camera test results. 
		TEST_CAMERA_FLASH_TORCH_LINE_BURST = 46,  //!< Camera flash torch test. 
		TEST_CAMERA_SHUTDOWN = 47,  //!< Shutdowns unit after charger has been connected and disconnected. 
	}

	[Serializable]
	public enum TsConfigCommandType
	{
		SERVER_CONFIG_COMMAND_RESET = 1,  //!< Reset. 
		SERVER_CONFIG_COMMAND_READ = 2,  //!< Read. 
		SERVER_CONFIG_COMMAND_WRITE = 3,  //!< Write. 
		SERVER_CONFIG_COMMAND_RESTART = 4,  //!< Restart. 
	}

	[Serializable]
	public enum TsDisplayColorCalibrationCommand
	{
		DISPLAY_COLOR_CALIBRATION_DRAW = 1,  //!< Draws pattern to LCD 
		DISPLAY_COLOR_CALIBRATION_DATA_WRITE = 2,  //!< Writes CCA calibration data into the NVRAM 
		DISPLAY_COLOR_CALIBRATION_TARGETS_READ = 3,  //!< Reads CCA targets from the NVRAM 
		DISPLAY_COLOR_CALIBRATION_MODE = 4,  //!< Enables Color calibration NVRAM 
		DISPLAY_COLOR_CALIBRATION_DELETE = 5,  //!< Deletes Color calibration NVRAM file 
		DISPLAY_COLOR_CALIBRATION_WHITE_BALANCE = 6,  //!< Setup white balance coeffs 
		DISPLAY_COLOR_CALIBRATION_DELETE_WHITE_BALANCE = 7,  //!< White Balance data Delete from NVRAM 
	}

	[Serializable]
	public enum TsDisplayId
	{
		TEST_DISPLAY_ID_MAIN = 0,  //!< Main display 
	}

	[Serializable]
	public enum TsDisplayPatternPicture
	{
		TEST_ALL_ON = 0,  //!< All on pattern 
		TEST_ALL_OFF = 2,  //!< All off 
		TEST_PATTERN_BLUE = 26,  //!< Blue fill 
		TEST_PATTERN_GREEN = 25,  //!< Green fill 
		TEST_PATTERN_RED = 24,  //!< Red fill 
		TEST_PATTERN_RGB = 27,  //!< RGB monoscope 
		TEST_PATTERN_CROSSTALK = 15,  //!< Horizontal Crosstalk, 16x8 checkboard 
		TEST_PATTERN_CONTRAST = 14,  //!< 8x8 block pattern black+orignal color1 
		TEST_PATTERN_CHESS = 11,  //!< Black/white chessboard 
		TEST_PATTERN_INV_CONTRAST = 112,  //!< Inverted 8x8 pattern 
	}

	[Serializable]
	public enum TsDisplayTestStatus
	{
		TEST_INVALID_PATTERN = 89,  //!< Invalid pattern ID 
		TEST_ILLEGAL_DEVICE = 22,  //!< Invalid display ID 
		TEST_OK = 0,  //!< Display test data fetch ok 
		TEST_FAIL = 64,  //!< Device does not support DisplayTest functionality 
	}

	[Serializable]
	public enum TsFileCmd
	{
		TS_FILE_READ = 0,  //!< File name is given in 'file name' parameter and test server will read the file contents, send them to TE and then remove the file.
		TS_FILE_WRITE = 1,  //!< File name is given in 'file name' parameter and the content is in the 'file data' block.
	}

	[Serializable]
	public enum TsFmRadioAntenna
	{
		TS_FM_RADIO_ANTENNA_EXTERNAL = 0,  //!< External antenna 
		TS_FM_RADIO_ANTENNA_INTERNAL = 1,  //!< Internal antenna 
	}

	[Serializable]
	public enum TsFmTestCmd
	{
		TS_FM_TEST_CMD_RSSI = 0,  //!< Get RSSI value 
	}

	[Serializable]
	public enum TsGpsTestCmd
	{
		TS_GPS_TEST_CMD_GPS_OFF = 0,  //!< GPS off 
		TS_GPS_TEST_CMD_GPS_ON = 1,  //!< GPS on 
		TS_GPS_TEST_CMD_MEASURE_CW_SIGNAL_CNO = 2,  //!< On-line measurement of CW signal, returns CNO for specified satellites 
	}

	[Serializable]
	public enum TsKeypadTestAction
	{
		TEST_KEYPAD_TEST_START = 15,  //!< Start keypad test 
		TEST_KEYPAD_TEST_STOP = 16,  //!< Stop keypad test 
		TEST_KEYPAD_TEST_RESULT_GET = 14,  //!< Send test results. 
	}

	[Serializable]
	public enum TsKeypadTestStatus
	{
		TEST_WRONG_ACTION = 97,  //!< Not supported 
		TEST_NOT_STARTED = 98,  //!< Test not correctly started 
		TEST_ALREADY_STARTED = 99,  //!< Test already started and running 
		TEST_BUFFER_OVERFLOW = 100,  //!< Device does not support Keypad test functionality 
		TEST_OK = 0,  //!< Keypad test data fetch ok 
		TEST_FAIL = 64,  //!< Not supported 
	}

	[Serializable]
	public enum TsLightControlAttributes
	{
		TEST_LIGHT_CONTROLLED_OFF = 1,  //!< light channel(s) off 
		TEST_LIGHT_CONTROLLED_INTENSITY = 2,  //!< light channel(s) intensity 
	}

	[Serializable]
	public enum TsLightControlChannels : uint
	{
		TEST_LIGHT_CHANNEL_01 = 1,  //!< The target for this light command 
		TEST_LIGHT_CHANNEL_02 = 2,
		TEST_LIGHT_CHANNEL_03 = 4,
		TEST_LIGHT_CHANNEL_04 = 8,
		TEST_LIGHT_CHANNEL_05 = 16,
		TEST_LIGHT_CHANNEL_06 = 32,
		TEST_LIGHT_CHANNEL_07 = 64,
		TEST_LIGHT_CHANNEL_08 = 128,
		TEST_LIGHT_CHANNEL_09 = 256,
		TEST_LIGHT_CHANNEL_10 = 512,
		TEST_LIGHT_CHANNEL_11 = 1024,
		TEST_LIGHT_CHANNEL_12 = 2048,
		TEST_LIGHT_CHANNEL_13 = 4096,
		TEST_LIGHT_CHANNEL_14 = 8192,
		TEST_LIGHT_CHANNEL_15 = 16384,
		TEST_LIGHT_CHANNEL_16 = 32768,
		TEST_LIGHT_CHANNEL_17 = 65536,
		TEST_LIGHT_CHANNEL_18 = 131072,
		TEST_LIGHT_CHANNEL_19 = 262144,
		TEST_LIGHT_CHANNEL_20 = 524288,
		TEST_LIGHT_CHANNEL_21 = 1048576,
		TEST_LIGHT_CHANNEL_22 = 2097152,
		TEST_LIGHT_CHANNEL_23 = 4194304,
		TEST_LIGHT_CHANNEL_24 = 8388608,
		TEST_LIGHT_CHANNEL_25 = 16777216,
		TEST_LIGHT_CHANNEL_26 = 33554432,
		TEST_LIGHT_CHANNEL_27 = 67108864,
		TEST_LIGHT_CHANNEL_28 = 134217728,
		TEST_LIGHT_CHANNEL_29 = 268435456,
		TEST_LIGHT_CHANNEL_30 = 536870912,
		TEST_LIGHT_CHANNEL_31 = 1073741824,
		TEST_LIGHT_CHANNEL_32 = 2147483648,
	}

	[Serializable]
	public enum TsMobileTvTestCmd
	{
		TS_MOBILE_TV_TEST_CMD_RECEIVER_OFF = 0,  //!< Switch MobileTV receiver off 
		TS_MOBILE_TV_TEST_CMD_RECEIVER_ON = 1,  //!< Switch MobileTV receiver on (frontend in scanning mode) 
		TS_MOBILE_TV_TEST_CMD_MEASURE_CW_SIGNAL = 2,  //!< Carrier wave signal power measurement 
		TS_MOBILE_TV_TEST_CMD_MEASURE_MODULATED_SIGNAL = 3,  //!< Modulated signal power measurement 
	}

	[Serializable]
	public enum TsNfcTestCommands
	{
		TEST_NFC_SWP = 1,  //!< Test command Single wire protocol 
		TEST_NFC_ANTENNA_TEST = 2,  //!< Test command NFC antenna test 
	}

	[Serializable]
	public enum TsOldSensorTestAction
	{
		TEST_SENSOR_GYROSCOPE_CALIBRATE = 80,  //!< Calibrate Gyro board and update NVM 
	}

	[Serializable]
	public enum TsOldSensorTestStatus
	{
		TEST_WRONG_ACTION = 97,  //!< Unsupported action 
		TEST_ALREADY_STARTED = 99,  //!< Sensor test already on 
		TEST_OK = 0,  //!< Tests completed for this command 
		TEST_FAIL = 64,  //!< Command failed 
	}

	[Serializable]
	public enum TsProxyTestAction
	{
		TEST_PROXY_TEST_START = 0,  //!< Start proxysensor test 
		TEST_PROXY_RESULT_GET = 1,  //!< Send test results. 
		TEST_PROXY_TEST_STOP = 2,  //!< Stop proxysensor test 
	}

	[Serializable]
	public enum TsSbFileDataState
	{
		TEST_CONTINUES = 14,  //!< Test Continues (+TS_OK) 
		TEST_END_OF_DATA = 15,  //!< End of the test data received (+TS_OK) 
	}

	[Serializable]
	public enum TsSbProxyEventState
	{
		TEST_PROXY_NEAR = 0,  //!< Proximity sensor event activated 
		TEST_PROXY_FAR = 1,  //!< Proximity sensor event deactivated 
	}

	[Serializable]
	public enum TsSbTouchpadTestResultInfoState
	{
		TEST_TOUCHPAD_PEN_PRESSED = 0,  //!< Pen pressed. 
		TEST_TOUCHPAD_PEN_RELEASED = 2,  //!< Pen released 
		TEST_TOUCHPAD_PEN_MOVED = 1,  //!< Pen Moved 
	}

	[Serializable]
	public enum TsSensorActionType
	{
		SENSOR_ACTION_RESET = 1,  //!<  Resets the sensor calibration data 
		SENSOR_ACTION_CALIBRATE_PARTIAL = 2,  //!<  Update the sensor calibration data (and NVRAM) with only partial calibration #ActionNRC (Additional Request Codes) Specific purpose #Associated_NRC 
		SENSOR_ACTION_CALIBRATE_BACKGROUND = 3,  //!<  Background calibration for specified situation, if applicaple #ActionNRC (Additional Request Codes) Specific purpose #Associated_NRC 
		SENSOR_ACTION_CALIBRATE_COMPLETE = 4,  //!<  Update the sensor calibration data (and NVRAM) with complete calibration #ActionNRC (Additional Request Codes) Specific purpose #Associated_NRC 
		SENSOR_ACTION_VALUE_READ = 5,  //!<  Read oriented light levels #ActionNRC (Additional Request Codes) Specific purpose #Associated 
	}

	[Serializable]
	public enum TsSensorAlsLightType
	{
		SENSOR_ALS_LIGHT_WHITE_LED = 1,  //!< Color white led 
		SENSOR_ALS_LIGHT_FLUEORESCENT = 2,  //!< Color fluorescent 
		SENSOR_ALS_LIGHT_INCANDESCENT = 3,  //!< Color incandescent 3000K 
		SENSOR_ALS_LIGHT_HALOGEN = 4,  //!< Colour halogen 
		SENSOR_ALS_LIGHT_DAYLIGHT = 5,  //!< Color daylight 4000K 
		SENSOR_ALS_LIGHT_RED = 6,  //!< Color red 
		SENSOR_ALS_LIGHT_GREEN = 7,  //!< Color green 
		SENSOR_ALS_LIGHT_BLUE = 8,  //!< Color blue 
		SENSOR_ALS_LIGHT_IR = 9,  //!< Color infra red 
		SENSOR_ALS_LIGHT_UVA = 10,  //!< Color UV-A 
	}

	[Serializable]
	public enum TsSensorProximityReflectorType
	{
		SENSOR_PROXIMITY_REFLECTOR_WHITE = 1,  //!< Reflector with white surface 
		SENSOR_PROXIMITY_REFLECTOR_GREY = 2,  //!< Reflector with grey surface 
		SENSOR_PROXIMITY_REFLECTOR_BLACK = 3,  //!< Reflector with black surface 
	}

	[Serializable]
	public enum TsSensorProximityStatusType
	{
		SENSOR_PROXIMITY_NOT_DETECTED = 0,  //!< Reflected object or surface is NOT present and NOT detected 
		SENSOR_PROXIMITY_DETECTED = 1,  //!< Reflected object or surface is present and detected 
	}

	[Serializable]
	public enum TsSensorRgbLightType
	{
		SENSOR_RGB_LIGHT_WHITE_LED = 1,  //!< Color white led 
		SENSOR_RGB_LIGHT_FLUEORESCENT = 2,  //!< Color fluorescent 
		SENSOR_RGB_LIGHT_INCANDESCENT = 3,  //!< Color incandescent 
		SENSOR_RGB_LIGHT_HALOGEN = 4,  //!< Colour halogen 
		SENSOR_RGB_LIGHT_DAYLIGHT = 5,  //!< Color daylight 
		SENSOR_RGB_LIGHT_RED = 6,  //!< Color red 
		SENSOR_RGB_LIGHT_GREEN = 7,  //!< Color green 
		SENSOR_RGB_LIGHT_BLUE = 8,  //!< Color blue 
		SENSOR_RGB_LIGHT_IR = 9,  //!< Color infra red 
		SENSOR_RGB_LIGHT_UVA = 10,  //!< Color UV-A 
	}

	[Serializable]
	public enum TsSensorState
	{
		TS_STATUS_ON = 1,  //!< Sensor(s) on 
		TS_STATUS_OFF = 0,  //!< Sensor(s) off 
	}

	[Serializable]
	public enum TsSensorType
	{
		SENSOR_TYPE_ALS = 1,  //!< Ambient light sensor 
		SENSOR_TYPE_PROXIMITY = 2,  //!< Proximity sensor 
		SENSOR_TYPE_ACCELEROMETER = 3,  //!< Accelerometer sensor 
		SENSOR_TYPE_GYROSCOPE = 4,  //!< Gyroscope sensor 
		SENSOR_TYPE_MAGNETOMETER = 5,  //!< Magnetometer sensor 
		SENSOR_TYPE_BAROMETER = 6,  //!< Barometer sensor 
		SENSOR_TYPE_RGB = 7,  //!< RGB sensor 
	}

	[Serializable]
	public enum TsSeqFunction
	{
		TEST_NTA_SEQ_EXECUTE = 1,  //!< Execute the SEQ and return results 
		TEST_NTA_SEQ_QUEUE = 2,  //!< Queue the SEQ and let executing finish later 
		TEST_NTA_SEQ_CANCEL = 3,  //!< Cancel running SEQ if any 
	}

	[Serializable]
	public enum TsSimIfType
	{
		TEST_SIM_IF = 1,  //!< Sim is used 
	}

	[Serializable]
	public enum TsSimSlot
	{
		TEST_SIM_SLOT_1 = 1,  //!< Slot 1 
		TEST_SIM_SLOT_2 = 2,  //!< Slot 2 
	}

	[Serializable]
	public enum TsSimStatus
	{
		TEST_SIM_CARD_OK = 0,  //!< Sim card ok 
		TEST_SIM_CARD_NOT_INSERTED = 1,  //!< Sim card not inserted 
		TEST_SIM_CARD_STATUS_TEST_FAILED = 2,  //!< Sim card status test failed 
	}

	[Serializable]
	public enum TsSimTestType
	{
		TEST_VERIFY_SIM_IS_INSERTED_TEST = 1,  //!<  Verify is sim inserted test! 
		TEST_VERIFY_SIM_CARD_STATUS_TEST = 2,  //!<  Verify sim card status test 
	}

	[Serializable]
	public enum TsSwitchId
	{
		TEST_CARD_DETECT_SENSOR = 2048,  //!< Camera card detect sensor 
		TEST_CAMERA_WAKEUP_SENSOR = 4096,  //!< Camera wakeup sensor 
		TEST_WLC_SLEEVE_DETECT = 8192,  //!< WLC sleeve detect sensor 
	}

	[Serializable]
	public enum TsSwitchStateSwitchId
	{
		TEST_CARD_DETECT_SENSOR = 2048,  //!< Camera card detect sensor 
		TEST_CAMERA_WAKEUP_SENSOR = 4096,  //!< Camera wakeup sensor test 
		TEST_WLC_SLEEVE_DETECT = 8192,  //!< WLC sleeve detect sensor test 
	}

	[Serializable]
	public enum TsTestStatus
	{
		TEST_OK = 0,  //!< Operation was ok. 
		TEST_ILLEGAL_ADDRESS = 1,  //!< Register has an illegal address. This indicates a device specific problem 
		TEST_ILLEGAL_PARAMETER = 2,  //!< Illegal parameter e.g. non-existing device address for loop-tests 
		TEST_ANOTHER_TEST_ON = 3,  //!< Some other SB within the device is testing the target, so the caller must retry later or reset the DUT 
		TEST_ILLEGAL_SB_ID = 4,  //!< The SB against the request was sent not found 
		TEST_NO_TEST_DATA = 5,  //!< Target readable registers have not yet been read 
		TEST_END_OF_DATA = 15,  //!< No more verification data available for requested register(s) [retreived earlier 
		TEST_MISSING_AD_CONV = 6,  //!< A/D Conversation is not done (returned by NKL e.g. if emControl/EM_CONTROL_TRIGGER_ADC_READ is called in wrong BSP state) 
		TEST_READ_FAIL = 7,  //!< Read operation has failed. 
		TEST_WRITE_FAIL = 8,  //!< Write operation has failed. 
		TEST_RUNNING_STATE = 9,  //!< TestServer stack is in RUNNING state and some asks are unavailable according to it test business logic (The part of TBL defined). 
		TEST_NOT_RUNNING_STATE = 16,  //!< TestServer stack is NOT in RUNNING state (Used for example from EM-reports reset behaviour). 
		TEST_IS_WRONG_STATE = 20,  //!< DUT is in wrong power save state to perform the REQ. 
		TEST_ILLEGAL_DEVICE = 22,  //!< Device does not support WDT test functionality 
		TEST_ILLEGAL_ACCESS_LENGTH = 23,  //!< Illegal length of data to be written or to be read from the target. 
		TEST_ILLEGAL_MASK = 24,  //!< Bit mask to be used for bit manipulation is not correct, also includes mask writes to non-bit addressable registers. 
		TEST_NO_ACCESS = 25,  //!< There's no proper read or write access to the register. 
		TEST_FEATURE_NOT_CONFIGURED = 26,  //!< Feature is not configured with this DUT so it is not available. 
		TEST_FAIL = 64,  //!< Unkown error in SB. 
		TEST_INVALID_SWITCH_ID = 66,  //!< DUT does not support switchId for switchScriptError etc. 
		TEST_NOT_READY = 67,  //!< Device is not ready to execute request 
		TEST_INVALID_COMMAND = 68,  //!< Device does not support given command 
		TEST_INVALID_MODE = 83,  //!< Device does not support test agent in given mode (Cell spesific etc.) 
		TEST_CONTINUES = 14,  //!< Test continues - send next block. 
		TEST_IS_NOT_ACTIVE = 21,  //!< Test result poll request when no current test 
		TEST_NOT_SUPPORTED = 94,  //!< Device does not support WDT test functionality 
		TEST_STARTED = 95,  //!< Test has started 
		TEST_CANCELLED = 96,  //!< Test was cancelled by TE 
		TEST_INVALID_PATTERN = 89,  //!< Invalid pattern id 
		TEST_INVALID_STATE = 90,  //!< DUT is in state in which the request which can not be performed 
		TEST_WRONG_ACTION = 97,  //!< Not supported 
		TEST_NOT_STARTED = 98,  //!< Test not correctly started 
		TEST_ALREADY_STARTED = 99,  //!< Test already started and running 
		TEST_BUFFER_OVERFLOW = 100,  //!< If the platform variant is not configured 4 finger touch pad 
	}

	[Serializable]
	public enum TsTouchpadTestCtrlAction
	{
		TEST_TOUCHPAD_TEST_START = 0,  //!< Start touchpad test 
		TEST_TOUCHPAD_TEST_RESULT_GET = 1,  //!< Send test results. 
		TEST_TOUCHPAD_TEST_STOP = 2,  //!< Stop touchpad test 
		TEST_TOUCHPAD_TEST_FW_INFO_GET = 3,  //!< Get touchpad device id, version and manufacturer Id 
		TEST_TOUCHPAD_TEST_FW_UPDATE = 4,  //!< Update touchapd FW 
		TEST_TOUCHPAD_TEST_CONFIGURATION_GET = 5,  //!< Get pad configuration file from driver. 
	}

	[Serializable]
	public enum TsTouchpadTestCtrlStatus
	{
		TEST_WRONG_ACTION = 97,  //!< Not supported 
		TEST_NOT_STARTED = 98,  //!< Test not correctly started 
		TEST_ALREADY_STARTED = 99,  //!< Test already started and running 
		TEST_BUFFER_OVERFLOW = 100,  //!< If the platform variant is not configured 4 finger touch pad 
		TEST_OK = 0,  //!< Touchpad test data fetch ok 
		TEST_FAIL = 64,  //!< Not supported 
	}

	[Serializable]
	public enum TsTraceLogAction
	{
		TEST_TRACE_LOG_READ = 0,  //!< Read trace log. 
		TEST_TRACE_LOG_WRITE = 1,  //!< Write trace log. 
	}

	[Serializable]
	public enum TsTraceLogFileTypes
	{
		LOG_FILE_TESTSERVER = 0,  //!< Test Server log file type. 
		LOG_FILE_LABEL = 1,  //!< LABEL log file type. 
		LOG_FILE_OAT = 2,  //!< OAT log file type. 
		LOG_FILE_SEC_DRIVER = 3,  //!< Secondary driver log file type. 
		LOG_FILE_TOUCH_DRIVER = 4,  //!< Touch driver log file type. 
	}

	[Serializable]
	public enum TsTraceLogRevisionTypes
	{
		CURRENT_LOG = 0,  //!< Current log. 
		PREVIOUS_LOG = 1,  //!< Previous log. 
	}

	[Serializable]
	public enum TsTraceLogStatus
	{
		TEST_OK = 0,  //!< Operation was ok. 
		TEST_NOT_SUPPORTED = 94,  //!< Test log file is not found. 
		TEST_READ_FAIL = 7,
		TEST_WRITE_FAIL = 8,
		TEST_ILLEGAL_PARAMETER = 2,
		TEST_FAIL = 64,  //!< Unkown error in SB. 
	}

	[Serializable]
	public enum TsValueReadDeviceId
	{
		TEST_AV_PLUG = 113,  //!< Device ID for audio output interface test 
	}

	[Serializable]
	public enum TsVibraCtrl
	{
		VIBRA_NORMAL_CTRL = 0,  //!< Read Vibra coil resistance 
		VIBRA_LOADER_CTRL = 1,  //!< Read Vibra loader resistance 
	}

	[Serializable]
	public enum TsWlanBand
	{
		TS_WLAN_BAND_2P4G_CW = 0,  //!< 2.4 CW 
		TS_WLAN_BAND_2P4G_802P11b = 512,  //!< 2.4GHz 802.11b 
		TS_WLAN_BAND_2P4G_802P11g = 768,  //!< 2.4G 802.11g 
		TS_WLAN_BAND_2P4G_802P11n = 1024,  //!< 2.4G 802.11n 
		TS_WLAN_BAND_2P4G_802P11ad = 1792,  //!< 2.4G 802.11ad 
		TS_WLAN_BAND_4P9G_CW = 1,  //!< 4.9G CW 
		TS_WLAN_BAND_4P9G_802P11y = 1281,  //!< 4.9G 802.11y 
		TS_WLAN_BAND_5G_CW = 2,  //!< 5G CW 
		TS_WLAN_BAND_5G_802P11a = 258,  //!< 5G 802.11a 
		TS_WLAN_BAND_5G_802P11n = 1026,  //!< 5G 802.11n 
		TS_WLAN_BAND_5G_802P11ac = 1538,  //!< 5G 802.11ac 
		TS_WLAN_BAND_5G_802P11ad = 1794,  //!< 5G 802.11ad 
	}

	[Serializable]
	public enum TsWlanTestCmd
	{
		TS_WLAN_TEST_CMD_RX_ON = 0,  //!< RX on 
		TS_WLAN_TEST_CMD_RSSI = 1,  //!< Get RSSI value 
		TS_WLAN_TEST_CMD_RX_OFF = 2,  //!< RX off 
		TS_WLAN_TEST_CMD_TX_ON = 3,  //!< TX on 
		TS_WLAN_TEST_CMD_TX_OFF = 4,  //!< TX off 
		TS_WLAN_TEST_CMD_TX_LOOP_TEST = 5,  //!< whole range test (cal+tx on with rf params)
	}
} //End of Nokia.RD.MessageAPI.SosTest.Tables
