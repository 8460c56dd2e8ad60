namespace Nokia.Braretix.Product.Cws
{
    /// <summary>
    /// Result of a GPS carrier-to-noise measurement: test server status (0 = OK), measured frequency
    /// and signal level.
    /// </summary>
    public struct GpsCnoResult
    {
        public int TestServerStatus;
        public uint MeasuredFrequency;
        public int MeasuredSignalLevel;
    }

    /// <summary>
    /// Result of an FM RSSI read: test server status (0 = OK) and signal level.
    /// </summary>
    public struct FmRssiResult
    {
        public int TestServerStatus;
        public int MeasuredSignalLevel;
    }

    /// <summary>
    /// Result of a mobile TV signal measurement: test server status (0 = OK), SNR, RSSI, power,
    /// offset and BER.
    /// </summary>
    public struct TvSignalResult
    {
        public int TestServerStatus;
        public int Snr;
        public int Rssi;
        public int Power;
        public int Offset;
        public int Ber;
    }

    /// <summary>
    /// Result of a WLAN RSSI read or TX loop: server status (0 = OK) and signal level.
    /// </summary>
    public struct WlanResult
    {
        public int ServerStatus;
        public int SignalLevel;
    }
}
