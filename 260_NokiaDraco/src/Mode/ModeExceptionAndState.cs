using Nokia.Draco.Diagnostics;
using System;

namespace Nokia.Draco.Mode
{
    /// <summary>
    /// Exception class for mode switching operation.
    /// </summary>
    public class ModeException : Exception
    {
        /// <summary>
        /// Mode exception class constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public ModeException(string message) :
            base(message)
        {
            Tracer<Mode>.WriteError(message);
        }

        /// <summary>
        /// Mode exception class constructor.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The arguments.</param>
        public ModeException(string format, params object[] args)
            : base(string.Format(format, args))
        {
            Tracer<Mode>.WriteError(string.Format(format, args));
        }
    }

    /// <summary>
    /// State holds the current and the target device state.
    /// </summary>
    public class State
    {
        /// <summary>
        /// Gets or sets the current state.
        /// </summary>
        public Mode.DeviceState CurrentState { get; set; }

        /// <summary>
        /// Gets or sets the target state.
        /// </summary>
        public Mode.DeviceState TargetState { get; set; }
    }
}
