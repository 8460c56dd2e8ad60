using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// Holds generic utility methods.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Utilities"/> class.
        /// Private as it is a helper class and it should not be instantiated. Only static methods are allowed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Utilities()
        {            
        }

        /// <summary>
        /// Provides way to communicate with a form that can run in a separated thread or in a "Form.ShowDialog" method
        /// </summary>
        /// <typeparam name="T">Synchronized type of the control</typeparam>
        /// <param name="control">Control or Form object</param>
        /// <param name="method">Method to invoke</param>
        public static void InvokeIfNeeded<T>(T control, Action<T> method)
            where T : ISynchronizeInvoke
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
        /// Preparations for raising an event and ensuring events are both synchronized and sequential.
        /// </summary>
        /// <param name="eventHandler">Event handling delegate.</param>
        /// <param name="sender">Event source.</param>
        /// <param name="args">Event arguments.</param>
        /// <typeparam name="T">Type of event arguments in event handling delegate.</typeparam>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
            Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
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
