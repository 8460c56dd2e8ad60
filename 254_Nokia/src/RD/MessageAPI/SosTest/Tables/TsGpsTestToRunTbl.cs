namespace Nokia.RD.MessageAPI.SosTest.Tables
{
    /// <summary>
    /// Generates a tabled for TsGpsTestToRunTbl
    /// </summary>
    [System.Serializable()]
    public enum TsGpsTestToRunTbl
    {
        /// <summary>
        /// Corresponds to measurecwinputsignalsnrandoffset
        /// </summary>
        MEASURE_CW_INPUT_SIGNAL_SNR_AND_OFFSET = 1,
    }
}
