namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    using System.Windows.Forms;

    /// <summary>
    /// Defines extension methods for <see cref="Control"/> type.
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// Runs the method on the thread that created the control.
        /// </summary>
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(method);
            }
            else
            {
                method();
            }
        }
    }
}
