namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class DllLoaderForUsbDetector
    {
        public string m_strCapiPath;
        private Guid m_guidClassFactory = new Guid("00000001-0000-0000-C000-000000000046");

        public DllLoaderForUsbDetector()
        {
            this.m_strCapiPath = string.Format("{0}\\", Application.StartupPath);
        }

        public IntPtr LoadCapiDll(string strDllName)
        {
            return LoadLibrary(this.m_strCapiPath + strDllName);
        }

        public int CreateObject(IntPtr ptrDll, Guid guidClass, Guid guidInterface, out object obj)
        {
            IntPtr procAddress = GetProcAddress(ptrDll, "DllGetClassObject");
            DllGetClassObject obj3 = (DllGetClassObject) Marshal.GetDelegateForFunctionPointer(procAddress, typeof(DllGetClassObject));
            obj = null;
            object obj2 = null;
            int num = obj3(ref guidClass, ref this.m_guidClassFactory, out obj2);
            if (num == 0)
            {
                IClassFactory factory = (IClassFactory) obj2;
                num = factory.CreateInstance(IntPtr.Zero, ref guidInterface, out obj);
                this.ReleaseObject(obj2);
            }
            return num;
        }

        [DllImport("Kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr lpDll);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr lpDll, [MarshalAs(UnmanagedType.LPStr)] string strProcName);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string strFileName);
        public int ReleaseObject(object obj)
        {
            int num = 1;
            if ((obj != null) && Marshal.IsComObject(obj))
            {
                num = Marshal.FinalReleaseComObject(obj);
                obj = null;
            }
            return num;
        }

        public int UnloadCapiDll(IntPtr ptrDll)
        {
            IntPtr procAddress = GetProcAddress(ptrDll, "DllCanUnloadNow");
            DllCanUnloadNow now = (DllCanUnloadNow) Marshal.GetDelegateForFunctionPointer(procAddress, typeof(DllCanUnloadNow));
            int num = now();
            if (num == 0)
            {
                bool flag = FreeLibrary(ptrDll);
                if (flag)
                {
                    num = 0;
                }
            }
            return num;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllCanUnloadNow();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllGetClassObject(ref Guid rGuid, ref Guid rClsid,
            [MarshalAs(UnmanagedType.Interface)] out object obj);

        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IClassFactory
        {
            [PreserveSig]
            int CreateInstance(IntPtr pUnkn, ref Guid riid,
                [MarshalAs(UnmanagedType.Interface)] out object obj);
        }
    }
}
