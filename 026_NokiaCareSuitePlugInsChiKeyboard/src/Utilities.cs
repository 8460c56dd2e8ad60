namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Runs an action on the thread that owns the control.
    /// </summary>
    internal static class Utilities
    {
        public static void InvokeIfNeeded<T>(this T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => method(control)), null);
            }
            else
            {
                method(control);
            }
        }
    }
}
