namespace Nokia.Delta.Mode
{
    /// <summary>
    /// Devices state class
    /// </summary>
    public class State
    {
        /// <summary>
        /// Gets or sets CurrentState property.
        /// Current state of devices
        /// </summary>
        public Mode.DeviceState CurrentState { get; set; }

        /// <summary>
        /// Gets or sets TargetState property.
        /// Target state of devices
        /// </summary>
        public Mode.DeviceState TargetState { get; set; }
    }
}
