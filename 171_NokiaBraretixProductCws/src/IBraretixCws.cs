namespace Nokia.Braretix.Product.Cws
{
    using System;

    /// <summary>
    /// This is the entry class for accessing the connectivity (GPS, FM, BT, TV, WLAN) test services.
    /// </summary>
    public interface IBraretixCws : IInitializable, IReleasable
    {
        /// <summary>
        /// Response timeout in milliseconds.
        /// </summary>
        long ConfigureTimeout { get; set; }

        /// <summary>
        /// Response timeout.
        /// </summary>
        TimeSpan ResponseTimeout { get; set; }

        int GpsOn(TimeSpan timeout = new TimeSpan());

        GpsCnoResult GpsMeasureCno(uint frequency, uint sampleCount, uint integrationCount, TimeSpan timeout = new TimeSpan());

        int GpsOff(TimeSpan timeout = new TimeSpan());

        FmRssiResult FmReadRssi(uint frequency, uint rfSource, TimeSpan timeout = new TimeSpan());

        int StartBtTx(uint channel, uint power, TimeSpan timeout = new TimeSpan());

        int StopBtTx(TimeSpan timeout = new TimeSpan());

        int StartTv(uint freq, TimeSpan timeout = new TimeSpan());

        int StopTv(TimeSpan timeout = new TimeSpan());

        TvSignalResult TvMeasureSignal(int maxWait, TimeSpan timeout = new TimeSpan());

        int StartWlanRx(uint band, uint channel, TimeSpan timeout = new TimeSpan());

        WlanResult WlanReadRssi(TimeSpan timeout = new TimeSpan());

        int StopWlanRx(TimeSpan timeout = new TimeSpan());

        int StartWlanTx(uint band, uint channel, uint power, TimeSpan timeout = new TimeSpan());

        int StopWlanTx(TimeSpan timeout = new TimeSpan());

        WlanResult StartWlanTxLoop(uint band, uint channel, uint power, TimeSpan timeout = new TimeSpan());
    }
}
