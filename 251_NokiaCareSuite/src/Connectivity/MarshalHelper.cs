/*
 * Forwards COM-object checks and releases to Marshal behind IMarshalHelper, so callers can swap in
 * another implementation.
 */
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.Connectivity
{
    internal sealed class MarshalHelper : IMarshalHelper
    {
        bool IMarshalHelper.IsComOBject(object o)
        {
            return Marshal.IsComObject(o);
        }

        int IMarshalHelper.ReleaseComObject(object o)
        {
            // Returns the wrapper's remaining reference count.
            return Marshal.ReleaseComObject(o);
        }
    }
}
