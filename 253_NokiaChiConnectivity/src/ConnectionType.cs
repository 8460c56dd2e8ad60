namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Kind of the physical connection to a Chi device.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>Fuse connection to the SoC GAN RF interface.</summary>
        FuseSocGANRF,

        /// <summary>Lucid connection to the SoC GAN RF interface.</summary>
        LucidSocGANRF,

        /// <summary>Fuse connection to the MCU internal interface.</summary>
        FuseMcuINT,
    }
}
