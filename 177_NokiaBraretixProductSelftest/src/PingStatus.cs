namespace Nokia.Braretix.Product.Selftest
{
    /// <summary>
    /// Status byte of the test daemon's answer to a ping (st_ping_testdaemon_req), with the
    /// selftest server's OK and FAIL codes.
    /// </summary>
    [System.Serializable()]
    public enum PingStatus
    {
        ST_OK = 0, /**<The test daemon answered */
        ST_FAIL = 1, /**<The test daemon did not answer */
    }
}
