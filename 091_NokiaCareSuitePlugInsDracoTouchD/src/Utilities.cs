/*
 * Extension helpers that run a delegate on a control's UI thread and raise an event only when a
 * handler is attached. When the caller is on another thread, the call is marshalled through
 * Control.Invoke, which blocks until the delegate has run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Re-enters on the UI thread, where InvokeRequired is false, so method runs there.
                control.Invoke(new MethodInvoker(() => control.InvokeIfNeeded(method)));
                return;
            }

            method();
        }

        public static T InvokeIfNeeded<T>(this Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Invoke returns the result as object, so it is cast back to T.
                return (T)control.Invoke(new Func<T>(() => control.InvokeIfNeeded(method)));
            }

            return method();
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            var h = handler;
            if (h != null)
            {
                h(sender, e);
            }
        }
    }
}
