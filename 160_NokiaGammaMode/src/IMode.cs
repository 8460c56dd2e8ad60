namespace Nokia.Gamma.Mode
{
    /// <summary>
    /// Device mode service.
    /// </summary>
    public interface IMode
    {
        /// <summary>
        /// Requests device state set.
        /// </summary>
        /// <param name="state">Device state</param>
        void SetDeviceState(Mode.DeviceState state);
    }
}
