using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    /// <summary>
    /// Class loads DLLs
    /// </summary>
    internal class DllLoader
    {
        /// <summary>
        /// Stdcall matches the calling convention of COM DLL exports, so the delegate can be bound
        /// to the address returned by GetProcAddress.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllCanUnloadNow();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DllGetClassObject(
             [In] ref Guid rGuid, [In] ref Guid rClsid,
            [MarshalAs(UnmanagedType.Interface), Out]
            out Object obj);

        /// <summary>
        /// Declares the standard COM IClassFactory; the GUID is the IID of IClassFactory, and the
        /// interface is IUnknown-based so only CreateInstance appears in the vtable order.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("00000001-0000-0000-C000-000000000046")]
        public interface IClassFactory
        {
            /// <summary>
            /// PreserveSig returns the HRESULT as an int instead of turning failures into
            /// exceptions, so the caller decides what to do on nonzero.
            /// </summary>
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int CreateInstance(
                IntPtr unkn, [In] ref Guid riid,
                [MarshalAs(UnmanagedType.Interface), Out]
                out Object obj);
        }

        /// <summary>
        /// Passed by ref to DllGetClassObject to ask for an IClassFactory; it is a field because
        /// ref needs a variable.
        /// </summary>
        private Guid guidClassFactory = new Guid("00000001-0000-0000-C000-000000000046");
        [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string strFileName);
        [DllImport("Kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern Boolean FreeLibrary(IntPtr dll);
        [DllImport("Kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr dll, [MarshalAs(UnmanagedType.LPStr)] string strProcName);

        /// <summary>
        /// Returns IntPtr.Zero when the library cannot be loaded; the caller must check before
        /// using the handle.
        /// </summary>
        public IntPtr LoadDll(string strDllName)
        {
            return LoadLibrary(strDllName); ;
        }

        /// <summary>
        /// Returns the HRESULT from DllGetClassObject when that call fails; on success the result
        /// is always 0, because a failing CreateInstance throws.
        /// </summary>
        public Int32 CreateObject(IntPtr ptrDll, Guid guidClass,
            Guid guidInterface, out Object obj)
        {
            IntPtr ptrCreateObject;
            Int32 nRetValue;
            int nErrorCode; // Stores the Win32 error

            // Get the exported DLLGetClassObject function from the DLL
            ptrCreateObject = GetProcAddress(ptrDll, "DllGetClassObject");
               // Zero means the DLL does not export DllGetClassObject, so it is not an in-process
               // COM server.
               if (ptrCreateObject == IntPtr.Zero)
               {
                   // Get the last Win32 error 
                   nErrorCode = Marshal.GetLastWin32Error();
                   throw new Win32Exception(nErrorCode, "Cannot find procedure DllGetClassObject");
               }

            DllGetClassObject dllGCO = (DllGetClassObject)
               Marshal.GetDelegateForFunctionPointer(
               ptrCreateObject, typeof(DllGetClassObject));

            // Initialize the out parameter
            obj = null;

            // Create the class factory
            Object objFactory;
            // A nonzero HRESULT here skips creation and is returned as is, leaving obj null.
            nRetValue = dllGCO(ref guidClass, ref guidClassFactory, out objFactory);
            if (nRetValue == 0)
            {
                // Create an instance
                IClassFactory classFactory = (IClassFactory)objFactory;
                try
                {
                    // IntPtr.Zero as the outer unknown means no aggregation.
                    nRetValue = classFactory.CreateInstance(IntPtr.Zero, ref guidInterface, out obj);
                    if (nRetValue != 0)
                    {
                        throw new Win32Exception(nRetValue, "Cannot create class factory");
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(classFactory);
                }
            }
            return nRetValue;
        }

        /// <summary>
        /// Returns 1 when obj is null or not a COM object, otherwise the count
        /// FinalReleaseComObject reports, which is 0 once every runtime wrapper reference is
        /// dropped.
        /// </summary>
        public Int32 ReleaseObject(Object obj)
        {
            // Assume failure
            Int32 nRefCount = 1;

            // Only actually release the object if we were given one to release
            if ((obj != null) && (Marshal.IsComObject(obj)))
            {
                // We need to force a release because the CLR may not always do it
                // This causes the object stuck loaded into memory! PAIN!!
                nRefCount = Marshal.FinalReleaseComObject(obj);
            }

            // Return the new reference count
            return nRefCount;
        }

        /// <summary>
        /// Returns 0 only when DllCanUnloadNow reports S_OK; any other value is the HRESULT that
        /// kept the library loaded.
        /// </summary>
        public int UnloadDll(IntPtr ptrDll)
        {
            IntPtr ptrCanUnload;
            Int32 nResult;

            // Get the exported DLLCanUnloadNow function
            ptrCanUnload = GetProcAddress(ptrDll, "DllCanUnloadNow");
            // No zero check on ptrCanUnload, so this requires the DLL to export DllCanUnloadNow.
            DllCanUnloadNow dllCU = (DllCanUnloadNow)
                Marshal.GetDelegateForFunctionPointer(
                ptrCanUnload, typeof(DllCanUnloadNow));

            // Test to see if there are any outstanding objects
            nResult = dllCU();

            // Free the library
            if (nResult == 0)
            {
                Boolean bResult = FreeLibrary(ptrDll);
                if (bResult == true)
                {
                    nResult = 0;
                }
            }
            return nResult;
        }
    }
}
