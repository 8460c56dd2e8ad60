using System;
using System.Runtime.InteropServices;

namespace Nokia.Fuse
{
    /// <summary>
    /// Win32 functions that the messaging uses.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetDllDirectory(string pathName);
    }

    /// <summary>
    /// OLE automation functions for the SAFEARRAYs of the media parameters.
    /// </summary>
    internal static class OleNativeMethods
    {
        [DllImport("oleaut32.dll")]
        internal static extern IntPtr SafeArrayCreate(ushort vt, uint cDims, ref uint rgsabound);

        [DllImport("oleaut32.dll")]
        internal static extern int SafeArrayGetUBound(IntPtr psa, uint nDim, ref uint plUbound);

        [DllImport("oleaut32.dll")]
        internal static extern int SafeArrayGetElement(IntPtr psa, ref uint rgIndices, ref IntPtr pv);

        [DllImport("oleaut32.dll")]
        internal static extern int SafeArrayPutElement(IntPtr psa, ref uint rgIndices, ref IntPtr pv);
    }

    /// <summary>
    /// Constants of the Fuse media builder interfaces.
    /// </summary>
    internal static class IClassFactory
    {
        internal const int S_OK = 0;

        internal const ushort VT_BSTR = 8;

        internal const ushort MEDIABUILDER_VALIDATION_TYPE_VALUE_ARRAY_INT = 0x2003;
    }
}
