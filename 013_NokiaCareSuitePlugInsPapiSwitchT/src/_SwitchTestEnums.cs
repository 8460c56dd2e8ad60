using System;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    #region Enums

    /// <summary>
    /// Enum class which defines switch open or closed.
    /// </summary>
    [Flags]
    public enum NosSwitchBits : int
    {
        /// <summary>
        /// Platform slide
        /// </summary>
        Slide = 0x01,

        /// <summary>
        /// Power key
        /// </summary>
        Power = 0x02,

        /// <summary>
        /// Platform flip
        /// </summary>
        Flip = 0x04,

        /// <summary>
        /// Genio-for mapping drawer
        /// </summary>
        Genio = 0x08,

        /// <summary>
        /// Memory card hot swap sensor. Checks if card is on(1) or off(0).
        /// </summary>
        MemoryCardHotSwap = 0x100
    }

    /// <summary>
    /// Enum class which defines switch open or closed.
    /// </summary>
    [Flags]
    public enum SosSwitchBits : int
    {
        /// <summary>
        /// Platform MMC cover
        /// </summary>
        MmcCover = 0x01,

        /// <summary>
        /// Platform B cover
        /// </summary>
        BCover = 0x02,

        /// <summary>
        /// Platform Camera cover
        /// </summary>
        Camera = 0x4,

        /// <summary>
        /// platform twist sensor
        /// </summary>
        TwistSensor1 = 0x08,

        /// <summary>
        /// platform twist sensor
        /// </summary>
        TwistSensor2 = 0x10,

        /// <summary>
        /// platform twist sensor
        /// </summary>
        TwistSensor3 = 0x20,

        /// <summary>
        /// Platform flip cover
        /// </summary>
        Flip = 0x40,

        /// <summary>
        /// Platform fold cover
        /// </summary>
        Fold = 0x80,

        /// <summary>
        /// Platform stylys sensor
        /// </summary>
        Stylys = 0x100,

        /// <summary>
        /// Platform slide sensor
        /// </summary>
        Slide = 0x200,

        /// <summary>
        /// Platform key light sensor
        /// </summary>
        Keylock = 0x400,

        /// <summary>
        /// Card detect sensor is on(0) or off(1).
        /// </summary>
        CardDetect = 0x800,

        /// <summary>
        /// Platform slide 2 sesnor
        /// </summary>
        SlideSensor2 = 0x1000,

        /// <summary>
        /// Platform c cover sensor 1
        /// </summary>
        CCover1 = 0x2000,

        /// <summary>
        /// Platform c cover sensor 2
        /// </summary>
        CCover2 = 0x4000,

        /// <summary>
        /// Platform c cover sensor 3
        /// </summary>
        CCover3 = 0x8000
    }

    /// <summary>
    /// Enum class which defines switch states
    /// </summary>
    public enum SwitchState
    {
        /// <summary>
        /// SwitchState Open
        /// </summary>
        Open,

        /// <summary>
        /// SwitchState Closed
        /// </summary>
        Closed
    }
    #endregion
}
