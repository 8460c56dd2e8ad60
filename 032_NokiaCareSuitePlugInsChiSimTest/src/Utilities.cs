/*
 * Static helpers: one runs an action on the control's own thread, and the other raises an event
 * only when it has subscribers.
 */
namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;

	public sealed class Utilities
	{
		[ExcludeFromCodeCoverage]
		private Utilities() 
		{
		}

		public static void InvokeIfNeeded<T>(T control, Action<T> method)
		where T : ISynchronizeInvoke
		{
			if (control.InvokeRequired)
			{
				// Invoke blocks until the owning thread runs the call. There, the recursive call
				// finds InvokeRequired false and runs the action directly.
				control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
			}
			else
			{
				method(control);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
		public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T:EventArgs
		{
			if (eventHandler != null)
			{
				eventHandler(sender, args);
			}
		}
	}
}
