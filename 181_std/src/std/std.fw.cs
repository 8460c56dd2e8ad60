/*
 * Declares a sixteen-byte struct whose two helpers cast its pointers to ga pointers and pass them
 * to Module1.qs and Module1.qa.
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
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    struct CppBlock16
    {
        public static unsafe void MoveBlock(CppBlock16* f, CppBlock16* t)
        {
            Module1.qs((ga*)f, (ga*)t);
        }
        public static unsafe void ReleaseBlock(CppBlock16* f)
        {
            Module1.qa((ga*)f);
        }
    }

}
