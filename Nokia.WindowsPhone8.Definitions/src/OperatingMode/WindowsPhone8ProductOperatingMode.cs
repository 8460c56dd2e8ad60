namespace Nokia.WindowsPhone8.Definitions.OperatingMode
{
    /// <summary>
    /// Operating mode of the device.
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
        /// Value: 0421 0660 (Blue: 0421 0713). Test mode; the test, label and modem interfaces
        /// answer.
        /// </summary>
        Test = 2,

        /// <summary>
        /// Value: 0421 066e (Blue: 0421 0714). UEFI mode (boot manager or flash application).
        /// </summary>
        UEFI = 3,

        /// <summary>
        /// Value: undefined. The phone shows itself as a USB mass storage device.
        /// </summary>
        USBMassStorage = 4,
    }
}
