namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Serial number subblocks.
    /// </summary>
    internal enum SerialNumberSubblock
    {
        /// <summary>
        /// Serial number import IMEI.
        /// </summary>
        ImeiPlain = 0x41,

        /// <summary>
        /// Serial number import IMEI2.
        /// </summary>
        Imei2Plain = 0x7A,

        /// <summary>
        /// IMEI (Default Type) Subblock contains full 15-digit IMEI where the
        /// first packed string pair identifies one of three possible IMEI generation groups.
        /// </summary>
        InfoSbSnDefault = 0x5D,
    }
}
