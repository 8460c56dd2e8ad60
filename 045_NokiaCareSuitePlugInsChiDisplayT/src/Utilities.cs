namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides utility methods for use in a PlugIn.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="Utilities"/> class from being created.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Utilities()
        {
        }

        /// <summary>
        /// Performs the specified method on the specified control. If the current thread doesn't have access
        /// to the control, then invoke the method on the thread that is associated with the control.
        /// </summary>
        /// <typeparam name="T">Control data type.</typeparam>
        /// <param name="control">Control on which the specified method will be called.</param>
        /// <param name="method">Method to call on the control.</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
            }
            else
            {
                method(control);
            }
        }

        /// <summary>
        /// Invocates event handler.
        /// </summary>
        /// <typeparam name="T">Event argument.</typeparam>
        /// <param name="eventHandler">Event to be invocated.</param>
        /// <param name="sender">Original sender.</param>
        /// <param name="args">Event arguments.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
            Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
