/*
 * Wraps a native window handle as an IWin32Window, optionally keeping the managed window it came
 * from. The handle is read once at construction, so a window whose handle is recreated needs a new
 * WindowRef.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public sealed class WindowRef : IWin32Window
    {
        private readonly IntPtr handle;
        private readonly IWin32Window window;
       
        public WindowRef(IntPtr handle)
            : this(null, handle)
        {
        }

        public WindowRef(IWin32Window window)
            : this(window, GetHandle(window))
        {
        }

        public WindowRef(IWin32Window window, IntPtr handle)
        {
            this.window = window;
            this.handle = handle;
        }

        public IWin32Window Window
        {
            get { return window; }
        }

        public IntPtr Handle
        {
            get { return handle; }
        }

        private static IntPtr GetHandle(IWin32Window window)
        {
            // A null window gives IntPtr.Zero.
            return (window != null) ? window.Handle : IntPtr.Zero;
        }
    }
}
