/*
 * Runs a delegate on the thread that owns a control, going through a blocking Invoke when called
 * from another thread.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
	public static class ControlExtensions
	{
		public static void InvokeIfNeeded(Control control, MethodInvoker method)
		{
			if (control.InvokeRequired)
			{
				control.Invoke(new MethodInvoker(() =>
				{
					// Once marshalled onto the owning thread, InvokeRequired is false, so the
					// recursive call runs the delegate directly.
					ControlExtensions.InvokeIfNeeded(control, method);
				}));
			}
			else
			{
				method.Invoke();
			}
		}
	}
}
