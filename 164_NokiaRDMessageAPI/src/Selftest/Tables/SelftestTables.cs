using System;

namespace Nokia.RD.MessageAPI.Selftest
{
    /// <summary>
    /// Message ids of the selftest server (test daemon) as the Braretix selftest library sends
    /// and reads them.
    /// </summary>
    [Serializable]
    public enum MessageIds
    {
        ST_SELFTEST_START_TESTS_REQ = 0x00,
        ST_SELFTEST_GET_RESULTS_REQ = 0x02,
        ST_SELFTEST_QUERY_TEST_IDS_REQ = 0x04,
        ST_SELFTEST_GET_TEST_NAMES_REQ = 0x06,
        ST_SELFTEST_RUN_DETAILED_TEST_REQ = 0x08,
        ST_PING_TESTDAEMON_REQ = 0x0A,
        ST_SELFTEST_READ_EXTENDED_RESULTS_REQ = 0xA0,
        ST_SELFTEST_READ_EXTENDED_RESULTS_RESP = 0xA1,
        ST_SELFTEST_READ_SELFTEST_DESCRIPTION_REQ = 0xA2,
    }

    /// <summary>
    /// Sub block ids of the selftest description response.
    /// </summary>
    [Serializable]
    public enum SubblockIds
    {
        ST_SB_FRIENDLY_NAME = 0x0A,
        ST_SB_DESCRIPTION = 0x0B,
        ST_SB_METHOD_DESCRIPTION = 0x0C,
        ST_SB_DETAIL_DATA_DESCRIPTION = 0x0D,
    }

    namespace Tables
    {
        /// <summary>
        /// Data types of the values in an extended selftest result.
        /// </summary>
        [Serializable]
        public enum enDataTypes
        {
            ST_DATA_TYPE_BINARY = 0x00,
            ST_DATA_TYPE_STRING = 0x01,
            ST_DATA_TYPE_WORD = 0x02,
            ST_DATA_TYPE_32BIT_INT = 0x03,
            ST_DATA_TYPE_STRUCT = 0x04,
        }

        /// <summary>
        /// Sub block ids inside a structured extended selftest result.
        /// </summary>
        [Serializable]
        public enum enSelftestStructSubBlockIds
        {
            ST_SB_STRUCT_ITEM = 0x01,
        }
    }
}
