namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Server type defines the target server for requests.
    /// </summary>
    internal enum ServerType
    {
        /// <summary>
        /// SMP PN_PHONE_INFO.
        /// </summary>
        PnPhoneInfo = 27,

        /// <summary>
        /// SMP PN_ENERGY.
        /// </summary>
        PnEnergy = 23
    }
}
