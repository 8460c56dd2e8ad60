using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    /// <summary>
    /// General utilities for easier programming.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Invokes the method to control, if needed.
        /// </summary>
        /// <param name="control">The control to be invoked.</param>
        /// <param name="method">The method.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)(() => { InvokeIfNeeded(control, method); }));
                return;
            }
            method();
        }

        /// <summary>
        /// Invokes the specified method to control, if needed.
        /// </summary>
        /// <typeparam name="T">The type of the control to be invoked.</typeparam>
        /// <param name="control">The control.</param>
        /// <param name="method">The method.</param>
        public static void InvokeIfNeeded<T>(this T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke((Action)(() => { InvokeIfNeeded(control, method); }), null);
                return;
            }
            method(control);
        }

        /// <summary>
        /// Raises the event if it is not null.
        /// </summary>
        /// <typeparam name="T">Event type.</typeparam>
        /// <param name="eventHandler">The event handler.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(this EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
                eventHandler(sender, args);
        }
    }
}
