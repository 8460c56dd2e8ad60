/*
 * Declares a memberless struct; CopyNoopB takes two pointers and its body is empty.
 */
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace std
{
    struct CppEmptyTypeB
    {
        public static unsafe void CopyNoopB(CppEmptyTypeB* f, CppEmptyTypeB* t)
        {
            ;
        }
    }

}
