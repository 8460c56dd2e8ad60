/*
 * Static helpers used by the presenter and the threading wrapper. One runs a view action on the
 * control's own thread; the other raises an event only when it has subscribers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public sealed class Utilities
    {
        [ExcludeFromCodeCoverage]
        private Utilities()
        {
        }

        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T: ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                // Invoke waits until the action has run. The recursive call runs on the control's
                // thread, where InvokeRequired is false, so the action runs directly.
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
            }
            else
            {
                method(control);
            }
        }

        public static void InvokeEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
