/*
 * Declares the numeric identifiers of a phone-information message service. These are message ids,
 * sub-block ids, result codes with readable descriptions, target selectors, size limits and the
 * common-message sub-ids. All are plain enums with no behavior: a raw number becomes one of them
 * by a cast, and the Description-attributed tables can have their text read back through
 * reflection. Several names and values reappear in the selftest and test-server enum files, each
 * in its own namespace, so they are distinct types even when the numbers match.
 */
using System;
using System.ComponentModel;


namespace Nokia.RD.MessageAPI.PhoneInfo
{

    [Serializable]
    public enum MessageIds
    {
        /// <summary>
        /// Each response id is its request id plus one: 7/8, 11/12 and 32/33.
        /// </summary>
        INFO_VERSION_READ_REQ = 7,
        INFO_VERSION_READ_RESP = 8,
        INFO_PROD_INFO_READ_REQ = 11,
        INFO_PROD_INFO_READ_RESP = 12,
        INFO_COMPONENT_INFO_READ_REQ = 32,
        INFO_COMPONENT_INFO_READ_RESP = 33,
        /// <summary>
        /// 240 matches Tables.Constants.COMMON_MESSAGE and the COMMON_MESSAGE member of the
        /// selftest and test-server MessageIds.
        /// </summary>
        COMMON_MESSAGE = 240,
    }

    [Serializable]
    public enum SubblockIds
    {
        INFO_SB_MCUSW_VERSION = 72,
        INFO_SB_PRODUCTION_SN = 77,
        INFO_SB_LONG_PRODUCTION_SN = 89,
        INFO_SB_PRODUCT_CODE = 78,
        INFO_SB_BASIC_PRODUCT_CODE = 79,
        INFO_SB_MODULE_CODE = 80,
        INFO_SB_BOM = 7,
        INFO_SB_ENOSW_VER = 107,
        INFO_SB_DETAILS = 6,
        INFO_SB_COMPONENT_INFO = 5,
    }

    namespace Tables
    {
        [Serializable]
        public enum InfoOkFail
        {
            /// <summary>
            /// Each Description holds the member name in quotes followed by a short meaning.
            /// System.ComponentModel's DescriptionAttribute lets that text be read back with
            /// reflection for display.
            /// </summary>
            [Description("'INFO_OK': Succeed.")]
            INFO_OK = 0,
            [Description("'INFO_FAIL': Fail.")]
            INFO_FAIL = 1,
        }

        /// <summary>
        /// InfoOkFail, InfoOkFailNonum, InfoOkFailNotsupported and InfoGeneralSym share names and
        /// numbers. InfoGeneralSym holds all four codes (0–3) and each of the others holds a
        /// subset, so one value can be cast between them as long as the target enum has that
        /// number.
        /// </summary>
        [Serializable]
        public enum InfoOkFailNonum
        {
            [Description("'INFO_OK': Succeed.")]
            INFO_OK = 0,
            [Description("'INFO_FAIL': Fail.")]
            INFO_FAIL = 1,
            [Description("'INFO_NO_NUMBER': Several targets given or problem reading opsa version from compacted OTP FLA area.")]
            INFO_NO_NUMBER = 2,
        }

        /// <summary>
        /// There is no member 2 here, so casting an INFO_NO_NUMBER value (2) to this type yields an
        /// unnamed value.
        /// </summary>
        [Serializable]
        public enum InfoOkFailNotsupported
        {
            [Description("'INFO_OK': Succeed.")]
            INFO_OK = 0,
            [Description("'INFO_FAIL': Fail.")]
            INFO_FAIL = 1,
            [Description("'INFO_NOT_SUPPORTED': Returned if the information block containing the requested information is not defined.")]
            INFO_NOT_SUPPORTED = 3,
        }

        [Serializable]
        public enum InfoGeneralSym
        {
            [Description("'INFO_OK': Succeed.")]
            INFO_OK = 0,
            [Description("'INFO_FAIL': Fail.")]
            INFO_FAIL = 1,
            [Description("'INFO_NO_NUMBER': Several targets given or problem reading opsa version from compacted OTP FLA area.")]
            INFO_NO_NUMBER = 2,
            [Description("'INFO_NOT_SUPPORTED': Returned if the information block containing the requested information is not defined.")]
            INFO_NOT_SUPPORTED = 3,
        }

        [Serializable]
        public enum CommIsaEntityNotReachableStatus
        {
            [Description("'COMM_ISA_ENTITY_NOT_AVAILABLE': ISA-layer can not reach the ISA-entity.")]
            COMM_ISA_ENTITY_NOT_AVAILABLE = 0,
            [Description("'COMM_ISA_ENTITY_NOT_EXISTING': ISA-entity addressed does not exist.")]
            COMM_ISA_ENTITY_NOT_EXISTING = 1,
        }

        [Serializable]
        public enum CommStringType
        {
            [Description("'COMM_STRING_ASCII': Type of string is ASCII.")]
            COMM_STRING_ASCII = 0,
            [Description("'COMM_STRING_UNICODE': Type of string is UTF-16.")]
            COMM_STRING_UNICODE = 1,
        }

        [Serializable]
        public enum Constants
        {
            /// <summary>
            /// Members are used as numbers, so they need a cast; for example,
            /// (int)Constants.INFO_SB_PRODUCT_CODE_STR_LEN is 8. Three names share 8, and
            /// Enum.ToString on a shared value returns one of those names with no guaranteed
            /// choice.
            /// </summary>
            INFO_ANY_SIZE                         = 1,
            INFO_SB_PRODUCTION_SN_STR_LEN         = 10,
            INFO_SB_LONG_PRODUCTION_SN_STR_LEN    = 16,
            INFO_SB_PRODUCT_CODE_STR_LEN          = 8,
            INFO_SB_BASIC_PRODUCT_CODE_STR_LEN    = 8,
            INFO_SB_MODULE_CODE_STR_LEN           = 8,
            COMMON_MESSAGE                        = 240,
            COMM_MAX_FTD_STRING_LENGTH            = 124,
            COMM_MAX_FTD_DATA_LENGTH              = 248,
            COMM_MAX_FTD_DATA_ITEMS               = 255,
            COMM_MAX_VERSION_COMMENTS_LENGTH      = 127,
        }

        [Serializable]
        public enum InfoVersionTargets
        {
            INFO_MCUSW              = 0x01
        }

        /// <summary>
        /// Unlike InfoVersionTargets, this enum is backed by uint, so its values do not mix with
        /// the int-backed one without a cast.
        /// </summary>
        [Serializable]
        public enum InfoVersionTargets2 : uint
        {
            INFO_ENOSW_VER           = 0x08
        }

        [Serializable]
        public enum InfoProductTargets
        {
            /// <summary>
            /// Every value is a single bit, so targets can be combined with bitwise OR:
            /// INFO_PRODUCTION_SN | INFO_PRODUCT_CODE is 0x03. INFO_BOM at 0x100 does not fit in
            /// one byte. The enum has no [Flags] attribute, so ToString on a combination prints the
            /// number.
            /// </summary>
            INFO_PRODUCTION_SN           = 0x01,
            INFO_PRODUCT_CODE            = 0x02,
            INFO_MODULE_CODE             = 0x04,
            INFO_BASIC_PRODUCT_CODE      = 0x08,
            INFO_LONG_PRODUCTION_SN      = 0x80,
            INFO_BOM                     = 0x100
        }

        [Serializable]
        public enum InfoComponentInfoTarget
        {
            //Select source for component information:OTP 1 or version from product file
            INFO_COMPONENT_ID_MAIN_ASIC         = 0x01, /* 1*/
            INFO_COMPONENT_ID_POWER_ASIC        = 0x02, /* 2*/
            INFO_COMPONENT_ID_AUDIO             = 0x03, /* 3*/
            INFO_COMPONENT_ID_RF                = 0x04, /* 4*/
            INFO_COMPONENT_ID_BT                = 0x05, /* 5*/
            INFO_COMPONENT_ID_WLAN              = 0x06, /* 6*/
            INFO_COMPONENT_ID_FM                = 0x07, /* 7*/
            INFO_COMPONENT_ID_GPS               = 0x08, /* 8*/
            INFO_COMPONENT_ID_NFC               = 0x09, /* 9*/
            INFO_COMPONENT_ID_TOUCH             = 0x0A, /*10*/
            INFO_COMPONENT_ID_DISPLAY           = 0x0B, /*11*/
            INFO_COMPONENT_ID_MAIN_CAMERA       = 0x0C, /*12*/
            INFO_COMPONENT_ID_FRONT_CAMERA      = 0x0D, /*13*/
            INFO_COMPONENT_ID_CAMERA_FLASH      = 0x0E, /*14*/
            INFO_COMPONENT_ID_ACCELOMETER       = 0x0F, /*15*/
            INFO_COMPONENT_ID_ALS               = 0x10, /*16*/
            INFO_COMPONENT_ID_BAROMETER         = 0x11, /*17*/
            INFO_COMPONENT_ID_GYROSCOPE         = 0x12, /*18*/
            INFO_COMPONENT_ID_MAGNETOMETER      = 0x13, /*19*/
            INFO_COMPONENT_ID_PROXIMITY         = 0x14, /*20*/
            INFO_COMPONENT_ID_RAM_MEMORY        = 0x15, /*21*/
            /// <summary>
            /// Component ids run without gaps from 1 to 22 and there is no zero member, so
            /// default(InfoComponentInfoTarget) has no name.
            /// </summary>
            INFO_COMPONENT_ID_TV                = 0x16, /*22*/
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
                /// The same seven sub-ids with the same values are declared in the selftest and
                /// test-server files. The types differ, so converting between them takes a cast.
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
