namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Braretix key enumeration that contains key values and their values in enum form.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification="Only valid values.")]
    public enum BraretixKey
    {
        /// <summary>
        /// Volume up button.
        /// </summary>
        VolumeUp = 115,

        /// <summary>
        /// Volume down button.
        /// </summary>
        VolumeDown = 114,

        /// <summary>
        /// Power button.
        /// </summary>
        Power = 116,

        /// <summary>
        /// Back button.
        /// </summary>
        Back = 158,

        /// <summary>
        /// Home button.
        /// </summary>
        Home = 172
    }
}
