using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest.Utils
{
    /// <summary>
    ///     Provides  utility methods.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        ///     Check if invokation is needed and perform the method.
        /// </summary>
        /// <param name="control">Control whose thread is to be checked against.</param>
        /// <param name="method">The method to invoke.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
                control.Invoke((MethodInvoker) delegate { InvokeIfNeeded(control, method); });
            else
                method();
        }

        /// <summary>
        ///     Checks if invocation is needed and invokes it with delegate returning a value.
        /// </summary>
        /// <param name="control">Control whose thread is to be checked against.</param>
        /// <param name="method">Method to invoke.</param>
        /// <returns>Returned value form invokation.</returns>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
                return
                    (T) control.Invoke((Func<T>) delegate { return InvokeIfNeeded(control, method); });
            return method();
        }

        /// <summary>
        ///     Attempts to handle an event by invoking its method.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event arguments.</param>
        /// <param name="handler">The event handler.</param>
        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null) handler(sender, e);
        }

        /// <summary>
        ///     Attempts to handle a generic typed event by invoking its method.
        /// </summary>
        /// <typeparam name="T">Typed EventHandler.</typeparam>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">EvenntArguments of type T.</param>
        /// <param name="handler">The event handler.</param>
        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null) handler(sender, e);
        }
    }
    internal delegate void Action();
    internal delegate TResult Func<TResult>();
}
