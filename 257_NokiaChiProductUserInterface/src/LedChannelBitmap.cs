/*
 * Chi copy of the Braretix user interface library's LedChannelBitmap.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
using System;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// The enumerations below define the available LED channels for all members of the 8810 (MCU) phone model.
    /// When using these key and channel values in SYS API, each enumeration value must be bitwise added to every other key or channel used. For example, if keys Red, and let's say the fourth led light T9,
    ///  are meant to be used in one API call, their hex values should be bitwise OR'ed:
    /// SYS_LED_CHANNEL_07 (0x00000040) | SYS_LED_CHANNEL_04 (0x00000008) = 0x00000048.
    /// </summary>
    [CLSCompliant(false)]
    public enum LedChannelBitmap: uint
    {
        /// <summary>
        /// Each channel is one bit, so channel n is 1 &lt;&lt; (n - 1), e.g. Channel7 | Channel4 =
        /// 0x48.
        /// </summary>
        Channel1 = 0x00000001,
        Channel2  = 0x00000002,
        Channel3  = 0x00000004,
        Channel4  = 0x00000008,
        Channel5  = 0x00000010,
        Channel6  = 0x00000020,
        Channel7  = 0x00000040,
        Channel8  = 0x00000080,
        Channel9  = 0x00000100,
        Channel10 = 0x00000200,
        Channel11 = 0x00000400,
        Channel12 = 0x00000800,
        Channel13 = 0x00001000,
        Channel14 = 0x00002000,
        Channel15 = 0x00004000,
        Channel16 = 0x00008000,
        Channel17 = 0x00010000,
        Channel18 = 0x00020000,
        Channel19 = 0x00040000,
        Channel20 = 0x00080000,
        Channel21 = 0x00100000,
        Channel22 = 0x00200000,
        Channel23 = 0x00400000,
        Channel24 = 0x00800000,
        Channel25 = 0x01000000,
        Channel26 = 0x02000000,
        Channel27 = 0x04000000,
        Channel28 = 0x08000000,
        Channel29 = 0x10000000,
        Channel30 = 0x20000000,
        Channel31 = 0x40000000,
        /// <summary>
        /// Uses the top bit, which is why the enum is based on uint rather than int.
        /// </summary>
        Channel32 = 0x80000000
    }
}
