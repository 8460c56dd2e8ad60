namespace Nokia.CareSuite.Connectivity
{
    using System;
    using FuseLib;

    /// <summary>
    /// Tracks the selected connection for a Papi phone and gives its native DTL connection.
    /// </summary>
    [CLSCompliant(false)]
    public interface IPapiConnection
    {
        /// <summary>
        /// Event raised when the Papi connection is changed or disconnected.
        /// </summary>
        event EventHandler<PapiConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Gets the current connection id for currently connected unique cable connection.
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        bool ProductConnected { get; }

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        void SuppressEvents(bool suppress);

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Event sending will be resumed and update event and status request be sent to listeners.
        /// </summary>
        void ResumeEvents();

        void Refresh();

        /// <summary>
        /// Gets the native DTL connection of the Papi phone.
        /// </summary>
        /// <returns>The DTL connection.</returns>
        DtlConnection GetDtlConnection();
    }
}
