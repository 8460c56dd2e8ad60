namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    using System.Windows.Forms;

    /// <summary>
    /// Defines extension methods for <see cref="Control"/> type.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Determines whether this control requires to be invoked.
        /// </summary>
        /// <param name="control">Method owner.</param>
        /// <param name="method">Method to invoke.</param>
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(() => control.InvokeIfNeeded(method)));
            }
            else
            {
                method.Invoke();
            }
        }
    }
}
