namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest.Tools
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Collection of utility methods
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        /// <summary>
        /// Invokes the method in GUI thread if needed.
        /// </summary>
        /// <param name="control">The control to invoke.</param>
        /// <param name="method">The method </param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            // InvokeIfNeeded re-enters itself on the UI thread instead of calling the method
            // directly, so the InvokeRequired check is repeated there. Control.Invoke blocks the
            // caller until the method finishes.
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)delegate { InvokeIfNeeded(control, method); });
            }
            else
            {
                method.Invoke();
            }
        }

        /// <summary>
        /// Invokes the method in GUI thread if needed.
        /// </summary>
        /// <typeparam name="T">Method return type</typeparam>
        /// <param name="control">The control.</param>
        /// <param name="method">The method.</param>
        /// <returns>Execution result</returns>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            // The result is marshalled back through Control.Invoke's object return and cast to T.
            // An exception in the method is rethrown on the calling thread.
            return control.InvokeRequired ? (T)control.Invoke((Func<T>)delegate { return InvokeIfNeeded(control, method); }) : method.Invoke();
        }

        /// <summary>
        /// Tries to handle event, using handler
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        /// <param name="handler">The handler.</param>
        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            // Null means no subscribers, so a missing handler is skipped rather than throwing.
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
