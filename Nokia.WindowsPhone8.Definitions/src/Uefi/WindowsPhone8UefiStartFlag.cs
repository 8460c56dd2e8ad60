namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// What the device starts into after the next reset.
    /// </summary>
    public enum WindowsPhone8UefiStartFlag
    {
        /// <summary>
        /// No start flag; the device boots as it is set up.
        /// </summary>
        None = 0,

        /// <summary>
        /// Start the operating system (normal mode).
        /// </summary>
        OperatingSystem = 1,

        /// <summary>
        /// Start the operating system in test mode.
        /// </summary>
        Test = 2,

        /// <summary>
        /// Power the device off.
        /// </summary>
        PowerOff = 3,

        /// <summary>
        /// Start the UEFI flash application.
        /// </summary>
        FlashApp = 4,

        /// <summary>
        /// Start the UEFI flash application for a flash.
        /// </summary>
        UefiAppFlash = 5,

        /// <summary>
        /// Start the production update.
        /// </summary>
        UpdateProduction = 6,
    }
}
