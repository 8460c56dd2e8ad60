/*
 * Helpers for Windows Forms that run a delegate on a control's UI thread when called from another
 * thread, and raise an event only when it has a handler attached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools
{
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks until the UI thread runs this lambda, where the recursive call
                // sees InvokeRequired false and runs the method directly.
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
                return;
            }

            method();
        }

        public static T InvokeIfNeeded<T>(this Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Invoke returns the result as object, so it is cast back to T.
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
            }
            
            return method();
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }
    }
}
