/*
 * Forwards the two IMarshalHelper calls straight to the static Marshal class, so the connection
 * classes can receive another implementation.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class for test stubbing Marshal static class.
    /// </summary>
    internal sealed class MarshalHelper : IMarshalHelper
    {
        bool IMarshalHelper.IsComOBject(object o)
        {
            return Marshal.IsComObject(o);
        }

        /// <summary>
        /// Returns the reference count that Marshal reports after the release.
        /// </summary>
        int IMarshalHelper.ReleaseComObject(object o)
        {
            return Marshal.ReleaseComObject(o);
        }
    }
}
