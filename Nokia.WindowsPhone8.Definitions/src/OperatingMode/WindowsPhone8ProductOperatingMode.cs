namespace Nokia.WindowsPhone8.Definitions.OperatingMode
{
    /// <summary>
    /// Operating mode of the device. The callers know some modes under more than one name; those
    /// names are aliases of the same value.
    /// </summary>
    public enum WindowsPhone8ProductOperatingMode
    {
        /// <summary>
        /// Undefined or unknown product operating mode
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Value: 0421 0661 (Blue: 0421 06fc). Normal mode, the phone OS is running and the NCSD
        /// service answers.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// The NCSD interface, present in normal mode.
        /// </summary>
        NCSD = Normal,

        /// <summary>
        /// The NCSD interface, present in normal mode.
        /// </summary>
        ProductionPlusFlashMode = Normal,

        /// <summary>
        /// Normal mode, in which the software update runs.
        /// </summary>
        WindowsPhone8Update = Normal,

        /// <summary>
        /// Value: 0421 0660 (Blue: 0421 0713). Test mode; the test, label and modem interfaces
        /// answer.
        /// </summary>
        Test = 2,

        /// <summary>
        /// Test mode, in which the product API test interfaces answer.
        /// </summary>
        Papi = Test,

        /// <summary>
        /// Value: 0421 066e (Blue: 0421 0714). UEFI mode (boot manager or flash application).
        /// </summary>
        UEFI = 3,

        /// <summary>
        /// UEFI mode.
        /// </summary>
        Uefi = UEFI,

        /// <summary>
        /// UEFI mode, in which the service (flash) application runs.
        /// </summary>
        ServiceMode = UEFI,

        /// <summary>
        /// UEFI mode, in which the flash application runs.
        /// </summary>
        WindowsPhone8Flash = UEFI,

        /// <summary>
        /// Value: undefined. The phone shows itself as a USB mass storage device.
        /// </summary>
        USBMassStorage = 4,

        /// <summary>
        /// USB mass storage mode.
        /// </summary>
        WindowsPhone8Mass = USBMassStorage,
    }
}
