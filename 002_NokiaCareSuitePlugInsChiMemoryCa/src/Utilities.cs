/*
 * Provides static helpers that run a delegate on the thread owning an ISynchronizeInvoke target
 * and raise an event only when it has subscribers. The private constructor keeps the class from
 * being instantiated, so it is used only through its static methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    /// <summary>
    /// This class is a container for static, utilitary methods that can be used by any class.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Utilities() 
        { 
        }

        /// <summary>
        /// This method checks if control.InvokeRequired and calls the method via Invoke if true \
        /// otherwise just calls the method.
        /// </summary>
        /// <typeparam name="T">Control that has ISynchronizeInvoke interface</typeparam>
        /// <param name="control">Where to invoke</param>
        /// <param name="method">What to invoke</param>
        public static void InvokeIfNeeded<T> (T control, Action<T> method) where T : ISynchronizeInvoke
        {
            // On a foreign thread, Invoke blocks the caller until the target's thread has run the
            // lambda. That lambda calls this method again, where InvokeRequired is now false, so
            // method runs exactly once on the owning thread.
            if (control.InvokeRequired) 
            {
                // The null argument list matches the parameterless Action.
                control.Invoke (new Action (() => { InvokeIfNeeded (control, method); }), null);
            } 
            else 
            {
                // No marshaling is needed here, so method runs synchronously on the current
                // thread.
                method(control);
            }
        }

        /// <summary>
        /// Helper method that checks if there are any subscribers and if there are then does the event-call
        /// </summary>
        /// <param name="eventHandler">Eventhandler that is invoked. If there are no subscribers, nothing happens.</param>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event args</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent(EventHandler eventHandler, Object sender, EventArgs args)
        {
            // Make sure that multicast delagate is not null and has some subscribers before invocation.
            if (eventHandler != null)
            {
                // Each subscriber of the multicast delegate is called in turn, and an exception
                // from one stops the rest and reaches the caller.
                eventHandler.Invoke(sender, args);
            }
        }

        /// <summary>
        /// Helper method that checks if there are any subscribers and if there are then does the event-call
        /// </summary>
        /// <param name="eventHandler">Eventhandler that is invoked. If there are no subscribers, nothing happens.</param>
        /// <param name="sender">Sender</param>
        /// <param name="args">Event args</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, Object sender, T args)
            where T : EventArgs
        {
            // Make sure that multicast delagate is not null and has some subscribers before invocation.
            if (eventHandler != null)
            {
                // This is the typed form used for EventHandler<T> events such as ErrorOccured,
                // whose handlers receive args as T without a cast.
                eventHandler.Invoke(sender, args);
            }
        }
    }
}
