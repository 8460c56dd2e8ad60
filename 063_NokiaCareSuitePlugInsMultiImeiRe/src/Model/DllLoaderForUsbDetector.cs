/*
 * Loads a COM server DLL from the program's folder by file path and builds objects from it without
 * using the registry. CreateObject finds the DLL's exported DllGetClassObject and asks it for a
 * class factory for the given class GUID. It then creates the requested interface through that
 * factory and releases the factory. The expected order is LoadCapiDll, then CreateObject with the
 * returned handle, then ReleaseObject on each created object, and finally UnloadCapiDll.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class DllLoaderForUsbDetector
    {
        public string m_strCapiPath;
        /// <summary>
        /// IID of the COM IClassFactory interface, the same GUID as on the nested IClassFactory
        /// declaration; DllGetClassObject receives it so the object it returns can be cast to
        /// IClassFactory.
        /// </summary>
        private Guid m_guidClassFactory = new Guid("00000001-0000-0000-C000-000000000046");

        public DllLoaderForUsbDetector()
        {
            // The trailing backslash lets LoadCapiDll append a bare file name such as
            // "g_usbdcm.dll".
            this.m_strCapiPath = string.Format("{0}\\", Application.StartupPath);
        }

        public IntPtr LoadCapiDll(string strDllName)
        {
            return LoadLibrary(this.m_strCapiPath + strDllName);
        }

        public int CreateObject(IntPtr ptrDll, Guid guidClass, Guid guidInterface, out object obj)
        {
            IntPtr procAddress = GetProcAddress(ptrDll, "DllGetClassObject");
            DllGetClassObject getClassObject = (DllGetClassObject) Marshal.GetDelegateForFunctionPointer(procAddress, typeof(DllGetClassObject));
            obj = null;
            object classFactoryObject = null;
            // 0 is S_OK; any other HRESULT is returned unchanged and obj stays null.
            int hresult = getClassObject(ref guidClass, ref this.m_guidClassFactory, out classFactoryObject);
            if (hresult == 0)
            {
                IClassFactory factory = (IClassFactory) classFactoryObject;
                // A zero outer pointer means no aggregation; the factory's HRESULT becomes the
                // method's result.
                hresult = factory.CreateInstance(IntPtr.Zero, ref guidInterface, out obj);
                this.ReleaseObject(classFactoryObject);
            }
            return hresult;
        }

        [DllImport("Kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr lpDll);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr lpDll, [MarshalAs(UnmanagedType.LPStr)] string strProcName);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string strFileName);
        public int ReleaseObject(object obj)
        {
            int referenceCount = 1;
            if ((obj != null) && Marshal.IsComObject(obj))
            {
                // FinalReleaseComObject drops all runtime wrapper references at once and returns
                // the remaining count; a null or non-COM argument returns 1.
                referenceCount = Marshal.FinalReleaseComObject(obj);
                obj = null;
            }
            return referenceCount;
        }

        public int UnloadCapiDll(IntPtr ptrDll)
        {
            // The library is freed only when the DLL's DllCanUnloadNow reports 0 (no live
            // objects); otherwise that HRESULT is returned and the handle stays loaded.
            IntPtr procAddress = GetProcAddress(ptrDll, "DllCanUnloadNow");
            DllCanUnloadNow canUnloadNow = (DllCanUnloadNow) Marshal.GetDelegateForFunctionPointer(procAddress, typeof(DllCanUnloadNow));
            int hresult = canUnloadNow();
            if (hresult == 0)
            {
                bool freed = FreeLibrary(ptrDll);
                if (freed)
                {
                    hresult = 0;
                }
            }
            return hresult;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllCanUnloadNow();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllGetClassObject(ref Guid rGuid, ref Guid rClsid,
            [MarshalAs(UnmanagedType.Interface)] out object obj);

        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IClassFactory
        {
            /// <summary>
            /// PreserveSig keeps the raw HRESULT as the return value instead of turning failures
            /// into exceptions, so CreateObject can pass it back.
            /// </summary>
            [PreserveSig]
            int CreateInstance(IntPtr pUnkn, ref Guid riid,
                [MarshalAs(UnmanagedType.Interface)] out object obj);
        }
    }
}
