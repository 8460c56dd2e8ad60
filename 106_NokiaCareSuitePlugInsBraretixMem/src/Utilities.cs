using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    /// <summary>
    /// This class contains helper methods for the plug-in.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>
        /// Ensures utilities class cannot be instantiated by mistake
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Utilities()
        {
        }

        /// <summary>
        /// This method switches to the calling thread of given to event handler object if needed before invocation.
        /// The method works only if the given object is ISynchronizeInvoke type.
        /// </summary>
        /// <typeparam name="T">ISynchronizeInvoke derivation</typeparam>
        /// <param name="control">The object which declares the event member</param>
        /// <param name="method">The delegate that handles the event</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() => InvokeIfNeeded<T>(control, method)), null);

                return;
            }

            method(control);
        }

        /// <summary>
        /// This method is an intermediate helper method for raising events. 
        /// It won't raise the event if it is null.
        /// It will make all the subscribers to be executed synchronously.
        /// MSDN recommended [Obsolete] Use EventHandler&lt;T&gt;. Source: http://msdn.microsoft.com/en-us/library/w369ty8x.aspx
        /// </summary>
        /// <param name="eventHandler">Event handler to raise</param>
        /// <param name="sender">Where does the event come from</param>
        /// <param name="args">Event arguments</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent(EventHandler eventHandler, object sender, EventArgs args)
        {
            if (eventHandler != null)
            {
                // Using explicit Invoke that makes all the expected receivers execute safely and synchronously.
                eventHandler(sender, args);
            }
        }

        /// <summary>
        /// This method is an intermediate helper method for raising events. 
        /// It won't raise the event if it is null.
        /// It will make all the subscribers to be executed synchronously.
        /// </summary>
        /// <typeparam name="T">Type of the event arguments</typeparam>
        /// <param name="eventHandler">Event handler to raise</param>
        /// <param name="sender">Where does the event come from</param>
        /// <param name="args">Event arguments</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
        public static void RaiseEvent<T>(EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
        {
            if (eventHandler != null)
            {
                // Using explicit Invoke that makes all the expected receivers execute safely and synchronously.
                eventHandler(sender, args);
            }
        }
    }
}
