namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System.Windows.Forms;

    /// <summary>
    /// <placeholder>
    /// Group of extensions methods for <see cref="System.Windows.Forms.Control"/>.
    /// </placeholder>
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// <placeholder>
        /// Helper method to perform invocation if needed.
        /// </placeholder>
        /// </summary>
        /// <param name="control">Control to perform invocation on.</param>
        /// <param name="method">Method to invoke.</param>
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            // The method must not be null. The control must have a handle when invoked across
            // threads, or Invoke throws.
            MethodInvoker methodInvoker = null;
            if (control.InvokeRequired)
            {
                // Re-enters itself on the UI thread, where InvokeRequired is false, and blocks the
                // caller until the method finishes.
                control.Invoke(methodInvoker ?? (methodInvoker = () => InvokeIfNeeded(control, method)));
            }
            else
            {
                method.Invoke();
            }
        }
    }
}
