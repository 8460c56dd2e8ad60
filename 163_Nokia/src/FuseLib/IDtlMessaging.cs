/*
 * Declares a COM interface, reached through IUnknown, whose one method gives a messaging object
 * the connection it should use.
 */
using System;
using System.Runtime.InteropServices;

namespace FuseLib
{
    /// <summary>
    /// Interface defining IDtlMessaging IUnknown interface.
    /// </summary>
    [ComImport]
    [Guid("9D043A81-4467-4DFB-B3DF-6F98C985E9F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDtlMessaging
    {
        /// <summary>
        /// The object is marshalled as an IUnknown pointer; BraretixFuseConnection.Initialize
        /// passes its DtlConnection here right after creating the DtlMessaging object.
        /// </summary>
        void SetDtlConnection([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
    }
}
