/*
 * Win32 RedrawWindow flags stored as ushort bits. Pairs such as RDW_ERASE and RDW_NOERASE are
 * opposites, and RDW_INVALIDATE | RDW_ERASE | RDW_FRAME gives 0x405.
 */
using System;

namespace Nokia.CareSuite.WinForms.Interop
{
    [Flags]
    internal enum RedrawWindowFlags : ushort
    {
        RDW_INVALIDATE = 0x1,
        RDW_INTERNALPAINT = 0x2,
        RDW_ERASE = 0x4,

        RDW_VALIDATE = 0x8,
        RDW_NOINTERNALPAINT = 0x10,
        RDW_NOERASE = 0x20,

        RDW_NOCHILDREN = 0x40,
        RDW_ALLCHILDREN = 0x80,

        RDW_UPDATENOW = 0x100,
        RDW_ERASENOW = 0x200,

        RDW_FRAME = 0x400,
        RDW_NOFRAME = 0x800
    }
}
