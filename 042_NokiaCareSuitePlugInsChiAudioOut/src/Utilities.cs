/*
 * Small static helpers shared by the plug-in: one runs a delegate on the thread that owns a
 * control, passing the call through Invoke when needed, and the other raises an event only when it
 * has subscribers.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;

    /// <summary>
    /// Helper methods.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>Initializes a new instance of the <see cref="Utilities"/> class.</summary>
        [ExcludeFromCodeCoverage]
        private Utilities()
        {
        }

        /// <summary>
        /// Invokes the method if invoker required.
        /// </summary>
        /// <typeparam name="T">The control used for invoking method.</typeparam>
        /// <param name="control">The control where the method will be called.</param>
        /// <param name="method">An Action.</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke
        {
            // InvokeRequired is true off the owning thread; the call is then sent to that thread,
            // and the same check runs again there and now passes.
            if (control.InvokeRequired)
            {
                // Invoke blocks the caller until the delegate has run, so the method has finished
                // when InvokeIfNeeded returns.
                control.Invoke((Action)(() => InvokeIfNeeded(control, method)), null);
                // Without this return the method would also run on the calling thread.
                return;
            }

            method(control);
        }

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <typeparam name="T">Type of arguments passed with event.</typeparam>
        /// <param name="eventHandler">The event handler.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            // A delegate with no subscribers is null. The parameter holds its own copy of the
            // reference, so the check and the call see the same subscriber list.
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
