/*
 * Declares the numeric identifiers of a selftest message service: request and response ids,
 * sub-block ids, and tables of data types, result codes, test groups and limits. Several result
 * tables are subsets of StResults, and two of them take their values directly from another enum's
 * members, so their numbers follow that source. The file imports PhoneInfo.Tables, which declares
 * CommIsaEntityNotReachableStatus, CommStringType and Constants under the same names as this
 * file's Tables. Inside Tables, the local declarations win name lookup over the imported ones.
 */
using System;
using System.ComponentModel;
using Nokia.RD.MessageAPI.PhoneInfo.Tables;


namespace Nokia.RD.MessageAPI.Selftest
{

    [Serializable]
    public enum MessageIds
    {
        /// <summary>
        /// Ids come in pairs where the response is the request plus one: 0–9 for the base set and
        /// 160–163 for the extended set. 240 is the common message id also used by the other
        /// message APIs.
        /// </summary>
        ST_RUN_REQ = 0,
        ST_RUN_RESP = 1,
        ST_RESULTS_GET_REQ = 2,
        ST_RESULTS_GET_RESP = 3,
        ST_SELFTEST_LIST_GET_REQ = 4,
        ST_SELFTEST_LIST_GET_RESP = 5,
        ST_SELFTEST_NAMES_GET_REQ = 6,
        ST_SELFTEST_NAMES_GET_RESP = 7,
        ST_DETAILED_RESULTS_GET_REQ = 8,
        ST_DETAILED_RESULTS_GET_RESP = 9,
        ST_SELFTEST_EXTENDED_REQ = 160,
        ST_SELFTEST_EXTENDED_RESP = 161,
        ST_SELFTEST_EXTENDED_NAMES_GET_REQ = 162,
        ST_SELFTEST_EXTENDED_NAMES_GET_RESP = 163,
        COMMON_MESSAGE = 240,
        
    }

    [Serializable]
    public enum SubblockIds
    {
        ST_SB_SELFTEST_LIST = 0,
        ST_SB_SELFTEST_RESULT = 1,
        ST_SB_SELFTEST_NAME = 2,
        ST_SB_SELFTEST_DETAILED_RESULTS = 3,
        /// <summary>
        /// ST_SB_DETAILED_RESULT (8) is declared before ST_SB_SELFTEST_EXTENDED_RESULTS (7), and
        /// 4–6 and 9 have no member.
        /// </summary>
        ST_SB_DETAILED_RESULT = 8,
        ST_SB_SELFTEST_EXTENDED_RESULTS = 7,
        ST_SB_SELFTEST_FRIENDLY_NAME = 10,
        ST_SB_SELFTEST_DEFINITION_DESCRIPTION = 11,
        ST_SB_SELFTEST_METHOD_DESCRIPTION = 12,
        ST_SB_SELFTEST_DETAILED_RESPONSE_DESCRIPTION = 13,
    }

    namespace Tables
    {
        [Serializable]
        public enum StExtDataTypes
        {
            /// <summary>
            /// Types are numbered 0x00–0x04, and ST_DATA_TYPE_NOT_USED sits alone at 0xFF. Any
            /// value from 0x05 to 0xFE casts to an unnamed value.
            /// </summary>
            ST_DATA_TYPE_BYTE                     = 0x00,
            ST_DATA_TYPE_CHAR                     = 0x01,
            ST_DATA_TYPE_INT                      = 0x02,
            ST_DATA_TYPE_DWORD                    = 0x03,
            ST_DATA_TYPE_STRUCT                   = 0x04,
            ST_DATA_TYPE_NOT_USED                 = 0xFF,
        }

        [Serializable]
        public enum StResults
        {
            /// <summary>
            /// The Description texts contain the literal token %%ENUM%%. Nothing in this file
            /// replaces it, so anything reading the attribute gets the token verbatim unless it
            /// substitutes it itself.
            /// </summary>
            [Description("SELFTEST_OK %%ENUM%%. Success")] 
            ST_OK = 0,
 
            [Description("SELFTEST_FAIL %%ENUM%%. General fail.")] 
            ST_FAIL = 1,

            [Description("SELFTEST_STATUS_TEST_BUSY %%ENUM%%. Busy.")]  
            ST_BUSY = 2,

            [Description("SELFTEST_DATA_NOT_VALID %%ENUM%%. Not executed.")] 
            ST_NOT_EXECUTED = 3,

            [Description("SELFTEST_NOT_SUPPORTED %%ENUM%%. Not supported.")] 
            ST_NOT_SUPPORTED = 4,
 
            [Description("SELFTEST_SHORT_CIRCUIT %%ENUM%%. Short circuit.")] 
            ST_SHORT_CIRCUIT = 5,
 
            [Description("SELFTEST_NO_SIGNAL %%ENUM%%. No signal.")] 
            ST_NO_SIGNAL = 6,
 
            [Description("SELFTEST_NO_POWER %%ENUM%%. No power.")] 
            ST_NO_POWER = 7,
 
            [Description("SELFTEST_WRONG_OR_MISSING_ID %%ENUM%%. Wrong or missing identification.")] 
            ST_WRONG_OR_MISSING_ID = 8,
 
            [Description("SELFTEST_NO_SIM %%ENUM%%. No SIM.")] 
            ST_NO_SIM = 9,
         
            [Description("SELFTEST_MINOR %%ENUM%%. Minor.")] 
            ST_MINOR = 10,

            [Description("SELFTEST_SEVERE %%ENUM%%. Severe.")] 
            ST_SEVERE = 11,

            [Description("SELFTEST_FATAL %%ENUM%%. Fatal.")] 
            ST_FATAL = 12,
 
            [Description("SELFTEST_TIMEOUT %%ENUM%%. Timeout.")] 
            ST_TIMEOUT = 13,
 
            /// <summary>
            /// Results run without gaps from 0 to 14. ST_EXECUTING (14) is the highest, and it is
            /// the one result code missing from StFailInfo.
            /// </summary>
            [Description("SELFTEST_EXECUTING %%ENUM%%. Executing.")] 
            ST_EXECUTING = 14,

        }

        [Serializable]
        public enum StFailInfo
        {
 
            /// <summary>
            /// StFailInfo repeats the names and numbers of StResults except ST_EXECUTING, in a
            /// different order. So (StFailInfo)(int)StResults.ST_SEVERE is StFailInfo.ST_SEVERE,
            /// with value 11.
            /// </summary>
            [Description("SELFTEST_OK %%ENUM%%. Success.")] 
            ST_OK  = 0,

            [Description("SELFTEST_SHORT_CIRCUIT %%ENUM%%. Short circuit.")] 
            ST_SHORT_CIRCUIT = 5,
        
            [Description("SELFTEST_MINOR %%ENUM%%. Minor.")] 
            ST_MINOR = 10,

            [Description("SELFTEST_SEVERE %%ENUM%%. Severe.")] 
            ST_SEVERE = 11,

            [Description("SELFTEST_FATAL %%ENUM%%. Fatal.")] 
            ST_FATAL = 12,

            [Description("SELFTEST_FAIL %%ENUM%%. Fail.")] 
            ST_FAIL = 1,

            [Description("SELFTEST_STATUS_TEST_BUSY %%ENUM%%. Busy.")] 
            ST_BUSY = 2,

            [Description("SELFTEST_DATA_NOT_VALID %%ENUM%%. Not executed.")] 
            ST_NOT_EXECUTED = 3,

            [Description("SELFTEST_NOT_SUPPORTED %%ENUM%%. Not supported.")] 
            ST_NOT_SUPPORTED = 4,

            [Description("SELFTEST_NO_SIGNAL %%ENUM%%. No signal.")] 
            ST_NO_SIGNAL = 6,

            [Description("SELFTEST_NO_POWER %%ENUM%%. No power.")] 
            ST_NO_POWER = 7,

            [Description("SELFTEST_WRONG_OR_MISSING_ID %%ENUM%%. Wrong or missing identification.")] 
            ST_WRONG_OR_MISSING_ID = 8,

            [Description("SELFTEST_NO_SIM %%ENUM%%. No SIM.")] 
            ST_NO_SIM = 9,

            [Description("SELFTEST_TIMEOUT %%ENUM%%. Timeout.")] 
            ST_TIMEOUT = 13,
        }

        //this is workaround for creating the separate enumeration use in 'ST_SB_DETAILED_RESULT' subblock.
        [Serializable]
        public enum StFailInfoResults
        {
 
            /// <summary>
            /// Each member takes its value from StResults, so changing a StResults number moves it
            /// here too. The six members are 0, 10, 11, 12, 1 and 2, and a result such as ST_NO_SIM
            /// (9) cast to this type has no name.
            /// </summary>
            [Description("SELFTEST_OK %%ENUM%%. Success.")] 
            ST_OK  = StResults.ST_OK,
        
            [Description("SELFTEST_MINOR %%ENUM%%. Minor.")] 
            ST_MINOR = StResults.ST_MINOR,

            [Description("SELFTEST_SEVERE %%ENUM%%. Severe.")] 
            ST_SEVERE = StResults.ST_SEVERE,

            [Description("SELFTEST_FATAL %%ENUM%%. Fatal.")] 
            ST_FATAL = StResults.ST_FATAL,

            [Description("SELFTEST_FAIL %%ENUM%%. Fail.")] 
            ST_FAIL = StResults.ST_FAIL,

            [Description("SELFTEST_STATUS_TEST_BUSY %%ENUM%%. Busy.")]
            ST_BUSY = StResults.ST_BUSY,
        }

        [Serializable]
        public enum StFunctionTypes
        {
            /// <summary>
            /// ST_READ_DATA is 0, so an unset field of this type means reading data rather than
            /// executing tests.
            /// </summary>
            ST_READ_DATA = 0,
            ST_EXECUTE_TESTS = 1,
        }

        [Serializable]
        public enum StTestTypes
        {
          
            /// <summary>
            /// Test groups are 0–4 plus ST_CARE_TESTS at 128, the high bit of a byte; 5–127 have no
            /// member.
            /// </summary>
            [Description("'ST_LISTED_TESTS'. Listed tests.")] 
            ST_LISTED_TESTS = 0,

            [Description("'ST_STARTUP_TESTS'. Startup tests.")] 
            ST_STARTUP_TESTS = 1,

            [Description("'ST_RUNTIME_TESTS'. Runtime tests.")] 
            ST_RUNTIME_TESTS = 2,

            [Description("'ST_ALL_POSSIBLE_TESTS'. All possible tests.")] 
            ST_ALL_POSSIBLE_TESTS = 3,

            [Description("'ST_BACKGROUND_TESTS'. Background tests.")] 
            ST_BACKGROUND_TESTS = 4,

            [Description("'ST_CARE_TESTS'. CARE tests.")] 
            ST_CARE_TESTS = 128,
        }

        [Serializable]
        public enum StActionsList
        {

            /// <summary>
            /// A subset of StTestTypes with equal numbers: ST_RUNTIME_TESTS (2) and
            /// ST_BACKGROUND_TESTS (4) are left out.
            /// </summary>
            [Description("'ST_LISTED_TESTS'. Listed tests.")] 
            ST_LISTED_TESTS = 0,

            [Description("'ST_STARTUP_TESTS'. Startup tests.")] 
            ST_STARTUP_TESTS = 1,

            [Description("'ST_ALL_POSSIBLE_TESTS'. All possible tests.")] 
            ST_ALL_POSSIBLE_TESTS = 3,

            [Description("'ST_CARE_TESTS'. CARE tests.")] 
            ST_CARE_TESTS = 128,
        }

        [Serializable]
        public enum StActionsListGetSubsetList
        {
 
            /// <summary>
            /// Values come from StActionsList members, so this three-member subset stays equal to
            /// it. ST_LISTED_TESTS (0) is excluded, so 0 is unnamed here, and 0 is also
            /// default(StActionsListGetSubsetList).
            /// </summary>
            [Description("'ST_ALL_POSSIBLE_TESTS'. All possible tests.")]
            ST_ALL_POSSIBLE_TESTS = StActionsList.ST_ALL_POSSIBLE_TESTS,

            [Description("'ST_CARE_TESTS'. CARE tests.")]
            ST_CARE_TESTS = StActionsList.ST_CARE_TESTS,

            [Description("'ST_STARTUP_TESTS'. Startup tests.")]
            ST_STARTUP_TESTS = StActionsList.ST_STARTUP_TESTS,
        }

        [Serializable]
        public enum CommIsaEntityNotReachableStatus
        {
            /// <summary>
            /// Same names and values as PhoneInfo.Tables.CommIsaEntityNotReachableStatus, but a
            /// separate type, so moving a value between the two needs a cast.
            /// </summary>
            [Description("'COMM_ISA_ENTITY_NOT_AVAILABLE': ISA-layer can not reach the ISA-entity.")]
            COMM_ISA_ENTITY_NOT_AVAILABLE = 0,

            [Description("'COMM_ISA_ENTITY_NOT_EXISTING': ISA-entity addressed does not exist.")]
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
        public enum Constants
        {
            /// <summary>
            /// Apart from ST_ANY_SIZE, the numbers equal those of PhoneInfo.Tables.Constants under
            /// the same names.
            /// </summary>
            ST_ANY_SIZE                           = 1,
            COMMON_MESSAGE                        = 240,
            COMM_MAX_FTD_STRING_LENGTH            = 124,
            COMM_MAX_FTD_DATA_LENGTH              = 248,
            COMM_MAX_FTD_DATA_ITEMS               = 255,
            COMM_MAX_VERSION_COMMENTS_LENGTH      = 127,
        }
    }   // End Tables

    namespace Messages
    {
        namespace Common
        {
            [Serializable]
            public enum SubmessageIds
            {
                /// <summary>
                /// Identical to the Messages.Common.SubmessageIds of the phone-info and test-server
                /// files. The values are not in order, and 20 is declared first.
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
