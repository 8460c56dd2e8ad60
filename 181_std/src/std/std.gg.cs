/*
 * Declares a memberless struct whose CopyNoopC takes two pointers and does nothing with either.
 */
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace std
{
    struct CppEmptyTypeC
    {
        public static unsafe void CopyNoopC(CppEmptyTypeC* f, CppEmptyTypeC* t)
        {
            ;
        }
    }

}
