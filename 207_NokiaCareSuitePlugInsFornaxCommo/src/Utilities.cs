/*
 * Helpers shared by the plug-ins' models and presenters: raising an event only when it has
 * handlers, and running a view update on the view's UI thread when the caller is on another
 * thread.
 */
using System;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Event and UI thread helpers.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Raises the event if it has handlers.
        /// </summary>
        /// <typeparam name="T">The type of the event arguments.</typeparam>
        /// <param name="handler">The event's handlers.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        public static void RaiseEvent<T>(EventHandler<T> handler, object sender, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Runs the action with the view, through the view's UI thread when the view is a control
        /// that needs it.
        /// </summary>
        /// <typeparam name="T">The type of the view.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="action">The action to run with the view.</param>
        public static void InvokeIfNeeded<T>(T view, Action<T> action)
        {
            var synchronizeInvoke = view as ISynchronizeInvoke;
            if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
            {
                synchronizeInvoke.Invoke(action, new object[] { view });
            }
            else
            {
                action(view);
            }
        }
    }
}
