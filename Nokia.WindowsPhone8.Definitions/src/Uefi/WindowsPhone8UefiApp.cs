namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// UEFI application that runs on the device, as the boot manager reports it.
    /// </summary>
    public enum WindowsPhone8UefiApp
    {
        /// <summary>
        /// The boot manager.
        /// </summary>
        BootManager = 'B',

        /// <summary>
        /// The flash application.
        /// </summary>
        FlashApp = 'F',

        /// <summary>
        /// The phone info application.
        /// </summary>
        PhoneInfoApp = 'P',
    }
}
