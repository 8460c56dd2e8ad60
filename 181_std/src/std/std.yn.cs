/*
 * Declares a memberless struct whose CopyNoop receives two pointers and performs no work.
 */
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;

namespace std
{
    struct CppEmptyTypeA
    {
        public static unsafe void CopyNoop(CppEmptyTypeA* f, CppEmptyTypeA* t)
        {
            ;
        }
    }


}
