/*
 * Provides static helpers for thread marshalling and null-checked event raising; the private
 * constructor prevents instances from being created.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public sealed class Utilities
    {
        [ExcludeFromCodeCoverage]
        private Utilities()
        {
        }

        public static void InvokeIfNeeded<T>(
            T control, Action<T> method)
            where T : ISynchronizeInvoke
        {
            // Invoke synchronously re-enters this method on the owning thread. There
            // InvokeRequired is false, so method runs exactly once, on that thread.
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
                return;
            }

            method(control);
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(
            EventHandler<T> eventHandler, object sender, T args)
            where T : EventArgs
        {
            // A null delegate means no subscribers, so nothing is called. Exceptions thrown by
            // handlers propagate to the caller.
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
