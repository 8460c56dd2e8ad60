namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Rooting detection status codes.
    /// </summary>
    internal enum RootingDetectionStatus
    {
        /// <summary>
        /// Root test failed.
        /// For example, the computation of the checksum failed.
        /// </summary>
        Fail = 0x00,

        /// <summary>
        /// Root test passed.
        /// </summary>
        Ok = 0x01,

        /// <summary>
        /// More than one root certificate has been detected. The device
        /// software may select the way of managing this situation but the
        /// rooting system may be split.
        /// </summary>
        Split = 0x02
    }
}
