/*
 * Lists the numeric status codes a test operation reports, as a single int-backed enum whose
 * member names give each code's meaning. Nothing here validates or converts a value: a raw number
 * becomes one of these only by a cast, and is then compared against the members.
 */
using System;


namespace Nokia.RD.MessageAPI.NtaRfTest
{
    namespace Tables
    {
        [Serializable]
        public enum TsTestStatus
        {
            /// <summary>
            /// Zero is TEST_OK, so a field or array slot of this type that was never assigned reads
            /// as TEST_OK rather than as a failure.
            /// </summary>
            TEST_OK                               = 0,
            TEST_ILLEGAL_ADDRESS                  = 1,
            TEST_ILLEGAL_PARAMETER                = 2,
            TEST_ANOTHER_TEST_ON                  = 3,
            TEST_ILLEGAL_SB_ID                    = 4,
            TEST_NO_TEST_DATA                     = 5,
            /// <summary>
            /// Members are not declared in numeric order (15 sits between 5 and 6). Enum.GetValues
            /// still returns them sorted by value, so nothing should depend on declaration order.
            /// </summary>
            TEST_END_OF_DATA                      = 15,
            TEST_MISSING_AD_CONV                  = 6,
            TEST_READ_FAIL                        = 7,
            TEST_WRITE_FAIL                       = 8,
            TEST_RUNNING_STATE                    = 9,
            TEST_NOT_RUNNING_STATE                = 16,
            TEST_IS_WRONG_STATE                   = 20,
            TEST_ILLEGAL_DEVICE                   = 22,
            TEST_ILLEGAL_ACCESS_LENGTH            = 23,
            TEST_ILLEGAL_MASK                     = 24,
            TEST_NO_ACCESS                        = 25,
            TEST_FEATURE_NOT_CONFIGURED           = 26,
            /// <summary>
            /// Numbers with no member, such as 10–13 or 27–63, still cast to this type without
            /// error: (TsTestStatus)30 has no name, and its ToString gives "30".
            /// </summary>
            TEST_FAIL                             = 64,
            TEST_IR_SELFTEST_FAIL                 = 65,
            TEST_INVALID_SWITCH_ID                = 66,
            TEST_NOT_READY                        = 67,
            TEST_INVALID_COMMAND                  = 68,
            TEST_INVALID_AUDIO_ROUTE              = 69,
            TEST_NOT_FOUND                        = 70,
            TEST_PATH_NOT_FOUND                   = 71,
            TEST_INVALID_DRIVE                    = 72,
            TEST_PERMISSION_DENIED                = 73,
            TEST_MEMORY_FULL                      = 80,
            TEST_FILE_TRANSFER_ALREADY_ACTIVE     = 81,
            TEST_DRIVE_NOT_FOUND                  = 82,
            TEST_INVALID_MODE                     = 83,
            TEST_CONTINUES                        = 14,
            TEST_IS_NOT_ACTIVE                    = 21,
            TEST_NOT_SUPPORTED                    = 94,
            TEST_STARTED                          = 95,
            TEST_CANCELLED                        = 96,
            TEST_FAIL_USB_OR_VOUT                 = 84,
            TEST_FAIL_DIGITAL_USB                 = 85,
            TEST_TIMEOUTED                        = 86,
            TEST_ITEM_EXISTS                      = 87,
            TEST_INVALID_BUS_ERROR                = 88,
            TEST_INVALID_PATTERN                  = 89,
            TEST_INVALID_STATE                    = 90,
            TEST_INVALID_SYSTEM                   = 91,
            TEST_FAIL_VBUS                        = 92,
            TEST_FAIL_ENUMERATION                 = 93,
        }
    }
}
