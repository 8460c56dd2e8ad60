namespace Nokia.WindowsPhone7.Definitions.OperatingMode
{
    /// <summary>
    /// Operating mode of the device
    /// </summary>
    public enum WindowsPhone7ProductOperatingMode
    {
        /// <summary>
        /// Undefined or unknown product operating mode
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Value: 0421 05ee. Product is running in OSBL mode.
        /// </summary>
        OSBL = 1,
        
        /// <summary>
        /// Value: 045e 04ec. Normal operational mode.
        /// </summary>
        Normal = 2,
        
        /// <summary>
        /// Value: 0421 05ed. Care FTM mode.
        /// </summary>
        CareFTM = 3,
        
        /// <summary>
        /// Value: 05c6 QCOM. FTM mode.
        /// </summary>
        FTM = 4,
        
        /// <summary>
        /// Value: 0421 5f4. WinDIAG mode.
        /// </summary>
        WinDIAG = 5,
        
        /// <summary>
        /// Value: undefined. Product is not functioning and not connecting through USB
        /// </summary>
        PowerOff = 6,
        
        /// <summary>
        /// Value: 0421 05ef. NCSD mode.
        /// </summary>
        Ncsd = 7,
        
        /// <summary>
        /// Value: 0421 065c. MDM mode.
        /// </summary>
        Mdm = 8,

        MassStorage = 9,

        RndisTransit = 10,

        Boot = 11,

        Adb = 12,

        ServiceTest = 13,

        Build = 14,

        Charge = 15,

        External = 16,
    }
}
