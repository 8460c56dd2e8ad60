using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    /// <summary>
    /// Extensions for Control.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Invokes action on the thread that owns this control's underlying window handle.
        /// </summary>
        /// <param name="control">The control to use for thread identification.</param>
        /// <param name="method">A System.Windows.Forms.MethodInvoker delegate to a method that takes no arguments.</param>
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(
                    (MethodInvoker)(() =>
                    {
                        control.InvokeIfNeeded(method);
                    }));
            }
            else
            {
                method();
            }
        }
    }
}
