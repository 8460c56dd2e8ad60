namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// Used to control firing of events by the Generic endpoints.
    /// </summary>
    public interface IDeviceEndpointEventsControl
    {
        /// <summary>
        /// Gets a value indicating whether the events can be raised or not.
        /// </summary>
        bool CanRaiseEvents { get; }

        /// <summary>
        /// Suppresses the raising of events.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Resumes the raising of events.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Pushes the pending events.
        /// </summary>
        void DoEvents();
    }
}
