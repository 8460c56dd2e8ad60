namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// Kind of the physical connection to a Braretix device.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>USB connection through Fuse (PPS).</summary>
        PPSConnection,

        /// <summary>FBUS connection through Merak.</summary>
        FbusConnection,

        /// <summary>WMC connection through Fuse.</summary>
        WMCConnection,
    }
}
