using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    /// <summary>
    /// Utility class that contains methods to help when using Visual Studio tools, such as threading.
    /// </summary>
    public static class Utilities
    {
        /// <summary> 
        /// Safely invokes the method in form thread if this method is called from different thread.
        /// </summary>
        /// <typeparam name="T">Type of control to invoke or not invoke.</typeparam>
        /// <param name="control">Control to invoke or not invoke.</param>
        /// <param name="method">Method to invoke or not invoke.</param>
        public static void InvokeIfNeeded<T>(this T control, Action<T> method)
            where T : ISynchronizeInvoke
        {
            // On the owning thread the method runs directly; otherwise it is marshalled there.
            if (control.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run the method. Inside, the
                // call goes back through InvokeIfNeeded, which then finds InvokeRequired false and
                // runs the method.
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
            }
            else
            {
                method(control);
            }
        }

        /// <summary>
        /// Raises an event safely.
        /// </summary>
        /// <typeparam name="T">Type of event arguments.</typeparam>
        /// <param name="eventHandler">Event to raise.</param>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(this EventHandler<T> eventHandler, object sender, T args)
            where T : EventArgs
        {
            // The null check covers an event with no subscribers; the delegate is passed in as a
            // copy, so a handler removed during the call does not make it null here.
            if (eventHandler != null)
            {
                // Handlers run on the caller's thread, and an exception from a handler reaches the
                // code that raised the event.
                eventHandler(sender, args);
            }
        }
    }
}
