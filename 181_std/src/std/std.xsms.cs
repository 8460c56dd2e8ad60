/*
 * Declares a 28-byte struct handled as raw ints. InitializeFrom and ResetBuffer both set int slot
 * 5 to 7, slot 4 to 0 and the first short to 0.
 */
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    struct CppString
    {
        public static unsafe void InitializeFrom(CppString* f, CppString* t)
        {
            *((int*)f + 5) = 7;
            *((int*)f + 4) = 0;
            *(short*)f = 0;
            Module1.pb(f, t, 0U, 4294967295U);
        }
        public static unsafe void ResetBuffer(CppString* f)
        {
            // After a reset slot 5 holds 7, so two ResetBuffer calls pass slot 0 to Module1.delete
            // at most once.
            if (8U <= (uint)(*((int*)f + 5)))
            {
                Module1.delete(*((int*)f + 0));
            }
            *((int*)f + 5) = 7;
            *((int*)f + 4) = 0;
            *(short*)f = 0;
        }
    }

}
