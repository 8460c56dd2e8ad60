/*
 * Flags for GetDCEx. [Flags] lets several be OR-ed together, and the unsigned base type is why it
 * is not CLS-compliant.
 */
using System;

namespace Nokia.CareSuite.UI.Controls
{
    [Flags]
    [CLSCompliant(false)]
    public enum GetDCExFlags : uint
    {
        Cache = 2u,
        ClipChildren = 8u,
        ClipSiblings = 0x10u,
        ExcludeRgn = 0x40u,
        ExcludeUpdate = 0x100u,
        IntersectRgn = 0x80u,
        IntersectUpdate = 0x200u,
        LockWindowUpdate = 0x400u,
        NoResetAttrs = 4u,
        ParentClip = 0x20u,
        Validate = 0x200000u,
        Window = 1u
    }
}
