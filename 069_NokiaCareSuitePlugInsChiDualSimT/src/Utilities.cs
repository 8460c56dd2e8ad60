namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {
    
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;

    /// <summary>
    /// Provides utility methods.
    /// </summary>
    public sealed class Utilities {
        
        /// <summary>
        /// Prevents a default instance of the <see cref="Utilities"/> class from being created.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Utilities() {
        }

        /// <summary>
        /// Calls the given method using Invoke if required.
        /// </summary>
        /// <typeparam name="T">Type of the control</typeparam>
        /// <param name="control">Control</param>
        /// <param name="method">Method</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke {
            if (control.InvokeRequired) {
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
            } else {
                method(control);
            }
        }

        /// <summary>
        /// Raises (fires) a given event.
        /// </summary>
        /// <typeparam name="T">A class inherited from the EventArgs</typeparam>
        /// <param name="eventHandler">An event handler that should be raised</param>
        /// <param name="sender">A reference to the object which raises the event</param>
        /// <param name="args">Specific event arguments</param>
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs {
            if (eventHandler != null) {
                eventHandler(sender, args);
            }
        }
    }
}
