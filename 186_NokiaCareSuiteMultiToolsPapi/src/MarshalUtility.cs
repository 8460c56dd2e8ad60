/*
 * Forwards COM identity and release calls to Marshal, so MultiPapi reaches them through
 * IMarshalUtility and a replacement can be passed to it.
 */
using System.Runtime.InteropServices;

namespace Nokia.CareSuite.MultiTools.Papi
{
    internal sealed class MarshalUtility : IMarshalUtility
    {
        #region IMarshalUtility Members

        public bool IsComObject(object o)
        {
            return Marshal.IsComObject(o);
        }

        public int ReleaseComObject(object o)
        {
            return Marshal.ReleaseComObject(o);
        }

        #endregion
    }
}
