namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Event and UI thread helpers of the plug-in.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Runs the method with the control, on the control's UI thread when called off it.
        /// </summary>
        public static void InvokeIfNeeded<T>(this T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke(method, new object[] { control });
            }
            else
            {
                method(control);
            }
        }

        /// <summary>
        /// Raises the event if it has handlers.
        /// </summary>
        public static void InvokeEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
