namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    using System;

    /// <summary>
    /// Raises an event only when it has subscribers.
    /// </summary>
    internal static class Utilities
    {
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
