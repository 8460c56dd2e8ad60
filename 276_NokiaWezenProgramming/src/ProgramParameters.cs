namespace Nokia.Wezen.Programming
{
    /// <summary>
    /// Defines how to handle modem version
    /// mismatch when bin file version is
    /// older than the one in the device
    /// </summary>
    public enum ModemVersionQuery
    {
        /// <summary>
        /// The value that was set to parameter by default
        /// </summary>
        Default = 0,
        /// <summary>
        /// Always program modem sw version and downgrade 
        /// if needed
        /// </summary>
        Always = 1,
        /// <summary>
        /// Do not program modem sw. 
        /// Note! that this must be used 
        /// carefully in production cases.
        /// Used mainly for debugging.
        /// </summary>
        Never = 2
    }

    /// <summary>
    /// Defines how to reset the device after program
    /// </summary>
    public enum RestartMode
    {
        /// <summary>
        /// Power off
        /// </summary>
        PowerOff = 0,
        /// <summary>
        /// Reset - when reset device will power on automatically.
        /// </summary>
        Reset = 1
    }

    /// <summary>
    /// Defines how to erase rw memory data
    /// </summary>
    public enum EraseMethod
    {
        /// <summary>
        /// Basic erase method
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Secure erase method
        /// </summary>
        Secure = 1
    }
}
