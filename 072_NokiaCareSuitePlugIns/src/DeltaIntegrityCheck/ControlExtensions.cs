/*
 * Runs a delegate on a control's UI thread, marshalling through a synchronous Invoke when the
 * caller is on another thread.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    public static class ControlExtensions
    {
        public static void InvokeIfNeeded(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
                control.Invoke((MethodInvoker)(() => control.InvokeIfNeeded(method)));
            else
                method.Invoke();
        }
    }
}
