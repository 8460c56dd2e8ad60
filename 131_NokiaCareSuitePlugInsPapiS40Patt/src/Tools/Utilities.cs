using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest.Tools
{
    /// <summary>
    /// Utilities class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Utilities
    {
        /// <summary>
        /// Invokes given method if control necessitates it.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="method">The method.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                method();
            }
        }

        /// <summary>
        /// Invokes given method if control necessitates it.
        /// </summary>
        /// <typeparam name="T">An object of type parameter.</typeparam>
        /// <param name="control">The control.</param>
        /// <param name="method">The method.</param>
        /// <returns>Object of specified type.</returns>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
            }

            return method();
        }

        /// <summary>
        /// Tries to handle event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        /// <param name="handler">The handler.</param>
        public static void TryHandleEvent(
            object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }        
    }
}
