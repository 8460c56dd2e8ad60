/*
 * Bit flags for the states a key can report. Values combine with bitwise OR, and
 * PressedAndReleased is exactly Pressed plus Released.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    [Flags]
    public enum KeyStates
    {
        Pressed             = 0x0001,
        Released            = 0x0002,
        PressedAndReleased  = 0x0003,
        PressedLong         = 0x0004,
        PressRepeated       = 0x0008,
        Open                = 0x0010,
        Closed              = 0x0020,
        PressedShortTime    = 0x0040,
        Idle                = 0x0080
    }
}
