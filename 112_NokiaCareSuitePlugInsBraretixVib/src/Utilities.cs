using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    /// <summary>
    /// Set of utility methods.
    /// </summary>
    public sealed class Utilities
    {
        #region -= constructors & destructor =-

        /// <summary>
        /// Default constructor.
        /// Creation of utility classes is not allowed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        Utilities()
        { 
        }

        #endregion -= constructors & destructor =-

        /// <summary>
        /// Invokes if control require it
        /// </summary>
        /// <typeparam name="T">Type of the control.</typeparam>
        /// <param name="control">Synchronize invoke instance.</param>
        /// <param name="method">Action which called.</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke
        {
            // A control created on another thread must only be touched on its own thread, so the
            // call is marshalled there and repeated.
            if (control.InvokeRequired)
            {
                // Invoke blocks until the delegate has run on the owning thread, so the caller
                // sees the method finished when this returns.
                control.Invoke(new Action(() => InvokeIfNeeded(control, method)), null);
                // Without this return the method would run a second time on the calling thread.
                return;
            }

            method(control);
        }

        /// <summary>
        /// Rases the event.
        /// </summary>
        /// <typeparam name="T">Type of the <see cref="EventArgs"/>.</typeparam>
        /// <param name="eventHandler">Event to be rased.</param>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate",
            Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            // An event with no subscribers is null, and calling it would throw a
            // NullReferenceException.
            if (eventHandler != null)
            {
                eventHandler(sender, args);
            }
        }
    }
}
