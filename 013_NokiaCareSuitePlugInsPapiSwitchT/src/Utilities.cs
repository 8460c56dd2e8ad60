/*
 * Extension helpers that run a delegate on a control's UI thread, and raise an event only when it
 * has subscribers.
 */
namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Class for tools that make easier work with some common operations.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        #region Internal Methods

        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the wrapper. There the recursive call
                // finds InvokeRequired false and runs method directly.
                control.Invoke(new MethodInvoker(() => control.InvokeIfNeeded(method)));
            }
            else
            {
                method();
            }
        }

        public static T InvokeIfNeeded<T>(this Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Control.Invoke returns object, so the result is cast back to T.
                return (T)control.Invoke(new Func<T>(() => control.InvokeIfNeeded(method)));
            }
            
            return method();
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler)
             where T : EventArgs
        {
            // A null handler means there are no subscribers, so nothing is raised.
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion
    }
}
