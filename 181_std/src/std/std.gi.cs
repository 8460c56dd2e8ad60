/*
 * Declares a memberless struct; CopyNoopD accepts two pointers and leaves both untouched.
 */
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace std
{
    struct CppEmptyTypeD
    {
        public static unsafe void CopyNoopD(CppEmptyTypeD* f, CppEmptyTypeD* t)
        {
            ;
        }
    }

}
