/*
 * Declares a four-byte struct whose CopyValue writes the int at t into the int at f.
 */
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Permissions;

[StructLayout(LayoutKind.Sequential, Size = 4)]
struct CppInt4
{
    public static unsafe void CopyValue(CppInt4* f, CppInt4* t)
    {
        *((int*)f + 0) = *((int*)t + 0);
    }
}
