namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Utility methods to aid recurring tasks (such as: run GUI method on correct thread or raise an event).   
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
        /// Calls the delegate method on the control's thread synchronously. If invoke is not needed the method is called normally.
        /// </summary>
        /// <typeparam name="T">Control type.</typeparam>
        /// <param name="control">The instance that has the method. Usually a control.</param>
        /// <param name="method">The delegate to call.</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method)
            where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke((Action)(() => InvokeIfNeeded(control, method)), null);
            }
            else
            {
                method(control);
            }
        }

        /// <summary>
        /// Raises an event if the event is not null.
        /// </summary>
        /// <typeparam name="T">Event arguments type.</typeparam>
        /// <param name="eventHandler">The event.</param>
        /// <param name="sender">sender.</param>
        /// <param name="args">The event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args)
            where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
