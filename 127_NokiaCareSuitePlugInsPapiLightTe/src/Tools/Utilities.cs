/*
 * Helpers for moving work onto a control's thread and for raising events. The InvokeIfNeeded pair
 * runs a delegate on the thread that owns a control, blocking the caller until it finishes; the
 * generic form also hands back the delegate's result. The TryHandleEvent pair calls a handler only
 * when one is attached.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Tools
{
    /// <summary>
    /// Static utilities used by this feature.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        /// <summary>
        /// Executes delegate in thread of supplied control.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="method">Method.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            // Off the owning thread, the method re-enters itself through Control.Invoke. On the
            // second pass InvokeRequired is false, so the delegate runs directly.
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
                return;
            }

            method();
        }

        /// <summary>
        /// Executes delegate in thread of supplied control.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="method">Method.</param>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Invoke returns object, so the cast restores T. For a value type such as bool,
                // the result is boxed across Invoke and unboxed here.
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
            }

            return method();
        }

        /// <summary>
        /// Provides null-safe event handling for <see cref="EventHandler"/> events.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        /// <param name="handler">Event handler.</param>
        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            // The handler parameter is a local copy of the delegate, so it can't become null
            // between this check and the call below, even if the event is cleared meanwhile.
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Provides null-safe event handling for custom events defining its own <see cref="EventArgs"/> arguments.
        /// </summary>
        /// <typeparam name="T">Type of event arguments.</typeparam>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        /// <param name="handler">Event handler.</param>
        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            // Same check as above, for events whose arguments derive from EventArgs.
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
