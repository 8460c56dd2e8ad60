using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    ///  This class holds some extensions for WinForms controls.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Invokes the method if needed.
        /// Use it for multithreading applications
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="method">The method.</param>
        public static void InvokeIfNeeded(this Control control,MethodInvoker method)
        {
            // When called off the UI thread, the call is marshalled synchronously to the control's
            // thread and re-enters here, where InvokeRequired is false, so the method runs once on
            // the UI thread.
            if (control.InvokeRequired)
                control.Invoke((MethodInvoker)(() => InvokeIfNeeded(control, method)));
            else
                method.Invoke();
        }
    }
}
