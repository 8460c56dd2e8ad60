using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(method);
                return;
            }

            method();
        }

        public static T InvokeIfNeeded<T>(this Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(method);
            }

            return method();
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
