using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Utils
{
    /// <summary>
    /// Provides helper methods for the Touchpad project
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// Invokes the specified action if needed.
        /// </summary>
        /// <param name="control">The control on which to invoke the action.</param>
        /// <param name="method">The method to invoke.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(() => Utilities.InvokeIfNeeded(control, method)));
                return;
            }

            method.Invoke();
        }

        /// <summary>
        /// Evaluates a function in the context of the parameterized thread.
        /// </summary>
        /// <param name="method">The method to invoke
        /// Pass the method that has no arguments and returns an objects of type T.
        /// </param>
        /// <returns>
        /// A T result object.
        /// </returns>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(new Func<T>(() => Utilities.InvokeIfNeeded<T>(control, method)));
            }

            return method.Invoke();
        }

        /// <summary>
        /// Tries to handle an event.
        /// </summary>
        /// <param name="sender">The sender that raises the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <param name="handler">The event to raise.</param>
        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Tries to handle an event.
        /// </summary>
        /// <typeparam name="T">The type of the event argument.</typeparam>
        /// <param name="sender">The sender that raises the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <param name="handler">The event to raise.</param>
        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
