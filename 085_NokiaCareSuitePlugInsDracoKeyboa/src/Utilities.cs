/*
 * Helpers for running code on a Windows Forms control's thread and for raising events. Both
 * InvokeIfNeeded overloads check InvokeRequired. Off the owning thread they call Control.Invoke,
 * which blocks until the re-entered call has run the method on that thread. The generic overload
 * also returns the method's result.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal delegate TResult Func<TResult>();
    internal delegate void Action();

    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                method();
            }
        }

        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke((Func<T>)(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                return method();
            }
        }

        public static void TryHandleEvent<T>(object sender, T e, System.EventHandler<T> handler)
            where T : System.EventArgs
        {
            // The event is raised only when a handler is given; a null handler does nothing.
            System.EventHandler<T> handler1 = handler;
            if (handler1 != null)
            {
                handler1(sender, e);
            }
        }
    }
}
