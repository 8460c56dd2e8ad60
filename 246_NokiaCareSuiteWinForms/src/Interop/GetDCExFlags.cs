/*
 * Flags for Win32 GetDCEx, stored as a uint bit set. They are combined with bitwise OR, so Window
 * | Cache | ClipSiblings gives 0x13.
 */
using System;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Flags]
    internal enum GetDCExFlags : uint
    {
        Window = 0x00000001,
        Cache = 0x00000002,
        NoResetAttrs = 0x00000004,
        ClipChildren = 0x00000008,
        ClipSiblings = 0x00000010,
        ParentClip = 0x00000020,
        ExcludeRgn = 0x00000040,
        IntersectRgn = 0x00000080,
        ExcludeUpdate = 0x00000100,
        IntersectUpdate = 0x00000200,
        LockWindowUpdate = 0x00000400,
        Validate = 0x00200000
    }
}
