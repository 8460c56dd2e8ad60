namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Utility class for common tasks.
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
        /// Invokes a method of an object if needed.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="control">Object to which the method belongs.</param>
        /// <param name="method">Method to invoke if an invocation is required.</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
                return;
            }

            method(control);
        }

        /// <summary>
        /// Raises an event if a handler exists.
        /// </summary>
        /// <typeparam name="T">Type of event handler.</typeparam>
        /// <param name="eventHandler">Event handler to raise.</param>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
