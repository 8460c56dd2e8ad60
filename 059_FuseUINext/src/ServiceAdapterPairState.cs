namespace FuseUINext
{
    /// <summary>
    /// Represents the state of the communication link between the SBD device and the PC
    /// </summary>
    public enum ServiceAdapterPairState
    {
        /// <summary>
        /// We don't know anything about the state of the communication. This is an intermediate
        /// state and we should transition to ServiceAdapterConnected or NoServiceAdapterConnected
        /// very shortly.
        /// </summary>
        NotPaired,
        /// <summary>
        /// There is no communication to the SBD device from the PC.
        /// </summary>
        NoServiceAdapterConnected,
        /// <summary>
        /// The SBD device is paired and connected to the PC over a serial link.
        /// </summary>
        ServiceAdapterConnected,
    }
}
